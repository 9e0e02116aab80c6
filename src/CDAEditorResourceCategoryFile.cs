/*
 * Serializable subclass of CDAEditorResourceCategoryFileBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorResourceCategoryFile : CDAEditorResourceCategoryFileBase
    {
        public CDAEditorResourceCategoryFile() { }
    }
} // namespace Base.Data.DataAccess
