/*
 * Serializable subclass of CDAEditorResourceBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorResource : CDAEditorResourceBase
    {
        public CDAEditorResource() { }
    }
} // namespace Base.Data.DataAccess
