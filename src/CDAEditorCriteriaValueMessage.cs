/*
 * Serializable subclass of CDAEditorCriteriaValueMessageBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorCriteriaValueMessage : CDAEditorCriteriaValueMessageBase
    {
        public CDAEditorCriteriaValueMessage() { }
    }
} // namespace Base.Data.DataAccess
