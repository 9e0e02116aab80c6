/*
 * Serializable subclass of CDAEditorCriteriaPlatformBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorCriteriaPlatform : CDAEditorCriteriaPlatformBase
    {
        public CDAEditorCriteriaPlatform() { }
    }
} // namespace Base.Data.DataAccess
