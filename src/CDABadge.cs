/*
 * Serializable subclass of CDABadgeBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDABadge : CDABadgeBase
    {
        public CDABadge() { }
    }
} // namespace Base.Data.DataAccess
