/*
 * Serializable subclass of CDAClassificationPlatformRoleComponentBase that adds nothing but a
 * public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClassificationPlatformRoleComponent : CDAClassificationPlatformRoleComponentBase
    {
        public CDAClassificationPlatformRoleComponent() { }
    }
} // namespace Base.Data.DataAccess
