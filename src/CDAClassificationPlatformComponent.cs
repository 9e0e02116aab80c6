/*
 * Serializable subclass of CDAClassificationPlatformComponentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClassificationPlatformComponent : CDAClassificationPlatformComponentBase
    {
        public CDAClassificationPlatformComponent() { }
    }
} // namespace Base.Data.DataAccess
