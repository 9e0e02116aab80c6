/*
 * Serializable subclass of CDAEditorRationalePlatformBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorRationalePlatform : CDAEditorRationalePlatformBase
    {
        public CDAEditorRationalePlatform() { }
    }
} // namespace Base.Data.DataAccess
