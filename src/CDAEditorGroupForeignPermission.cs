/*
 * Serializable subclass of CDAEditorGroupForeignPermissionBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorGroupForeignPermission : CDAEditorGroupForeignPermissionBase
    {
        public CDAEditorGroupForeignPermission() { }
    }
} // namespace Base.Data.DataAccess
