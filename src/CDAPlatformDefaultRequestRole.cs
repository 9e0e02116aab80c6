/*
 * Serializable subclass of CDAPlatformDefaultRequestRoleBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAPlatformDefaultRequestRole : CDAPlatformDefaultRequestRoleBase
    {
        public CDAPlatformDefaultRequestRole() { }
    }
} // namespace Base.Data.DataAccess
