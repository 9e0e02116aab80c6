/*
 * Serializable subclass of CDAEditorResourcePlatformBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorResourcePlatform : CDAEditorResourcePlatformBase
    {
        public CDAEditorResourcePlatform() { }
    }
} // namespace Base.Data.DataAccess
