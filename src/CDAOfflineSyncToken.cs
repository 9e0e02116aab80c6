/*
 * Serializable subclass of CDAOfflineSyncTokenBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAOfflineSyncToken : CDAOfflineSyncTokenBase
    {
        public CDAOfflineSyncToken() { }
    }
} // namespace Base.Data.DataAccess
