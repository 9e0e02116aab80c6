/*
 * Serializable subclass of CDARepositoryResourceEventBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDARepositoryResourceEvent : CDARepositoryResourceEventBase
    {
        public CDARepositoryResourceEvent() { }
    }
} // namespace Base.Data.DataAccess
