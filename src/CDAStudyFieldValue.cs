/*
 * Serializable subclass of CDAStudyFieldValueBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStudyFieldValue : CDAStudyFieldValueBase
    {
        public CDAStudyFieldValue() { }
    }
} // namespace Base.Data.DataAccess
