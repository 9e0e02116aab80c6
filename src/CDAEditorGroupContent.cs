/*
 * Serializable subclass of CDAEditorGroupContentBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorGroupContent : CDAEditorGroupContentBase
    {
        public CDAEditorGroupContent() { }
    }
} // namespace Base.Data.DataAccess
