/*
 * Brackets a batch of changes: the constructor calls BeginUpdate on the grid and Dispose calls
 * EndUpdate; a null grid makes both do nothing.
 */
using System;

namespace DRAVEVIO.PLCRC.Common.Forms
{
    /*
     Using:
     using(var u = new TreeGridViewUpdate(tgv)) {
      ...
     }
    */
    public class TreeGridViewUpdate : IDisposable 
    {
        private readonly TreeGridView m_grid;

        public TreeGridViewUpdate(TreeGridView tgv)
        {
            m_grid = tgv;
            if(m_grid != null)
            {
                m_grid.BeginUpdate();
            }
        }

        public void Dispose()
        {
            if(m_grid != null)
            {
                m_grid.EndUpdate();
            }
        }
    }
}
