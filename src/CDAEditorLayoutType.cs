/*
 * Serializable subclass of CDAEditorLayoutTypeBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorLayoutType : CDAEditorLayoutTypeBase
    {
        public CDAEditorLayoutType() { }
    }
} // namespace Base.Data.DataAccess
