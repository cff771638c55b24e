/*
 * Declares the queries of a DAT file; Program calls every one except MaxMin on a loaded DAT.
 */
using System.Collections.Generic;



namespace DATPlussz
{   
    public interface DAT_Interface
    {
        void MaxMin();
        List<int> DATFekvésKódok();
        List<string> DATFekvések();
        List<string> HelyrajziszámokBC();
        List<string> HelyrajziszámokBD();
        List<string> HelyrajziszámokFELIRAT();
    }
    
}
