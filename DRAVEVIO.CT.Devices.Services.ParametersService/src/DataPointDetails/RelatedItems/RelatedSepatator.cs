/*
 * Separator entry among related items, holding only a name; null is rejected, an empty name is
 * accepted.
 */
using System;

namespace DRAVEVIO.CT.Devices.Services.ParametersService.DataPointDetails.RelatedItems
{
    public class RelatedSepatator : IRelatedItemDto
    {
        private readonly string _name;

        public string Name
        {
            get
            {
                return _name;
            }
        }

        public RelatedSepatator(string name)
        {
            if(name == null)
                throw new ArgumentNullException("name");

            _name = name;
        }
    }
}
