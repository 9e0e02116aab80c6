/*
 * Serializable subclass of CDAValueMessageBadgeBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAValueMessageBadge : CDAValueMessageBadgeBase
    {
        public CDAValueMessageBadge() { }
    }
} // namespace Base.Data.DataAccess
