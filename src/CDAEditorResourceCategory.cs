/*
 * Serializable subclass of CDAEditorResourceCategoryBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorResourceCategory : CDAEditorResourceCategoryBase
    {
        public CDAEditorResourceCategory() { }
    }
} // namespace Base.Data.DataAccess
