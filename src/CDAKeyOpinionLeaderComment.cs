/*
 * Serializable subclass of CDAKeyOpinionLeaderCommentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAKeyOpinionLeaderComment : CDAKeyOpinionLeaderCommentBase
    {
        public CDAKeyOpinionLeaderComment() { }
    }
} // namespace Base.Data.DataAccess
