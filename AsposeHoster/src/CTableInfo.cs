/*
 * Pairs a list of per-line character counts with a row and column index; both indexes default to
 * -1 when omitted.
 */
using System.Collections.Generic;

namespace AsposeHoster
{
    class CTableInfo
    {
        public List<int> perLineCharCount;
        public int nRow;
        public int nCol;
        
        public CTableInfo(List<int> perLineCharCount, int nRow = -1, int nCol = -1)
        {
            this.nRow = nRow;
            this.nCol = nCol;
            // The caller's list is stored by reference, so later changes to it show through here.
            this.perLineCharCount = perLineCharCount;
        }
    }
    
}
