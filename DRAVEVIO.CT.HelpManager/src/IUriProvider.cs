/*
 * Supplies the folder Uri where the unpacked help files live.
 */
using System;

namespace DRAVEVIO.CT.HelpManager
{
	public interface IUriProvider
	{
		Uri GetURI();
	}
}
