/*
 * Serializable subclass of CDAEditorSituationRationaleBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorSituationRationale : CDAEditorSituationRationaleBase
    {
        public CDAEditorSituationRationale() { }
    }
} // namespace Base.Data.DataAccess
