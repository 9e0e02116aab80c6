/*
 * Serializable subclass of CDAKeyOpinionLeaderEventBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAKeyOpinionLeaderEvent : CDAKeyOpinionLeaderEventBase
    {
        public CDAKeyOpinionLeaderEvent() { }
    }
} // namespace Base.Data.DataAccess
