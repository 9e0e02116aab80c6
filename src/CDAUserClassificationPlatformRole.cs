/*
 * Serializable subclass of CDAUserClassificationPlatformRoleBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAUserClassificationPlatformRole : CDAUserClassificationPlatformRoleBase
    {
        public CDAUserClassificationPlatformRole() { }
    }
} // namespace Base.Data.DataAccess
