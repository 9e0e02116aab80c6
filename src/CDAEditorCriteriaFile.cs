/*
 * Serializable subclass of CDAEditorCriteriaFileBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorCriteriaFile : CDAEditorCriteriaFileBase
    {
        public CDAEditorCriteriaFile() { }
    }
} // namespace Base.Data.DataAccess
