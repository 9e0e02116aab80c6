/*
 * Serializable subclass of CDAEditorResourceRoleBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorResourceRole : CDAEditorResourceRoleBase
    {
        public CDAEditorResourceRole() { }
    }
} // namespace Base.Data.DataAccess
