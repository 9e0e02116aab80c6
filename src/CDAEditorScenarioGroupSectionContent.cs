/*
 * Serializable subclass of CDAEditorScenarioGroupSectionContentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorScenarioGroupSectionContent : CDAEditorScenarioGroupSectionContentBase
    {
        public CDAEditorScenarioGroupSectionContent() { }
    }
} // namespace Base.Data.DataAccess
