/*
 * Serializable subclass of CDAEditorScenarioSectionBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorScenarioSection : CDAEditorScenarioSectionBase
    {
        public CDAEditorScenarioSection() { }
    }
} // namespace Base.Data.DataAccess
