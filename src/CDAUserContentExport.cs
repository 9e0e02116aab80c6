/*
 * Serializable subclass of CDAUserContentExportBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAUserContentExport : CDAUserContentExportBase
    {
        public CDAUserContentExport() { }
    }
} // namespace Base.Data.DataAccess
