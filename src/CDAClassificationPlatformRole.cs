/*
 * Serializable subclass of CDAClassificationPlatformRoleBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClassificationPlatformRole : CDAClassificationPlatformRoleBase
    {
        public CDAClassificationPlatformRole() { }
    }
} // namespace Base.Data.DataAccess
