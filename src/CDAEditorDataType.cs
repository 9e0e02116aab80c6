/*
 * Serializable subclass of CDAEditorDataTypeBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorDataType : CDAEditorDataTypeBase
    {
        public CDAEditorDataType() { }
    }
} // namespace Base.Data.DataAccess
