/*
 * Serializable subclass of CDAEditorRationaleBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorRationale : CDAEditorRationaleBase
    {
        public CDAEditorRationale() { }
    }
} // namespace Base.Data.DataAccess
