/*
 * Serializable subclass of CDAEditorScenarioGroupContentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorScenarioGroupContent : CDAEditorScenarioGroupContentBase
    {
        public CDAEditorScenarioGroupContent() { }
    }
} // namespace Base.Data.DataAccess
