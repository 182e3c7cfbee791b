/*
 * Holds one contract identifier as a small value-type parameter object.
 */
using System;

namespace InfoAsiloStamp
{
    public struct ContrattoParam
    {
        public String contrattoID;

        public ContrattoParam(String _contrattoID)
        {
            contrattoID = _contrattoID;
        }
    }
}
