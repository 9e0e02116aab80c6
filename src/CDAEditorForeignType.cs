/*
 * Serializable subclass of CDAEditorForeignTypeBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorForeignType : CDAEditorForeignTypeBase
    {
        public CDAEditorForeignType() { }
    }
} // namespace Base.Data.DataAccess
