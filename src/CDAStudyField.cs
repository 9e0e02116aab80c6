/*
 * Serializable subclass of CDAStudyFieldBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStudyField : CDAStudyFieldBase
    {
        public CDAStudyField() { }
    }
} // namespace Base.Data.DataAccess
