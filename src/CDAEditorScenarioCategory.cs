/*
 * Serializable subclass of CDAEditorScenarioCategoryBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorScenarioCategory : CDAEditorScenarioCategoryBase
    {
        public CDAEditorScenarioCategory() { }
    }
} // namespace Base.Data.DataAccess
