/*
 * Serializable subclass of CDAEditorTempUserFilterValueBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorTempUserFilterValue : CDAEditorTempUserFilterValueBase
    {
        public CDAEditorTempUserFilterValue() { }
    }
} // namespace Base.Data.DataAccess
