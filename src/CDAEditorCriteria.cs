/*
 * Serializable subclass of CDAEditorCriteriaBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorCriteria : CDAEditorCriteriaBase
    {
        public CDAEditorCriteria() { }
    }
} // namespace Base.Data.DataAccess
