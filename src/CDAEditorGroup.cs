/*
 * Serializable subclass of CDAEditorGroupBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorGroup : CDAEditorGroupBase
    {
        public CDAEditorGroup() { }
    }
} // namespace Base.Data.DataAccess
