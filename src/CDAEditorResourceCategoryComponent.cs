/*
 * Serializable subclass of CDAEditorResourceCategoryComponentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorResourceCategoryComponent : CDAEditorResourceCategoryComponentBase
    {
        public CDAEditorResourceCategoryComponent() { }
    }
} // namespace Base.Data.DataAccess
