/*
 * Serializable subclass of CDAEditorScenarioGroupBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorScenarioGroup : CDAEditorScenarioGroupBase
    {
        public CDAEditorScenarioGroup() { }
    }
} // namespace Base.Data.DataAccess
