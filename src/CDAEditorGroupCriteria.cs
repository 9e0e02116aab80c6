/*
 * Serializable subclass of CDAEditorGroupCriteriaBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorGroupCriteria : CDAEditorGroupCriteriaBase
    {
        public CDAEditorGroupCriteria() { }
    }
} // namespace Base.Data.DataAccess
