/*
 * Serializable subclass of CDAModelScenarioContentBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAModelScenarioContent : CDAModelScenarioContentBase
    {
        public CDAModelScenarioContent() { }
    }
} // namespace Base.Data.DataAccess
