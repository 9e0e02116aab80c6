/*
 * Serializable subclass of CDAKeyOpinionLeaderActivityBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAKeyOpinionLeaderActivity : CDAKeyOpinionLeaderActivityBase
    {
        public CDAKeyOpinionLeaderActivity() { }
    }
} // namespace Base.Data.DataAccess
