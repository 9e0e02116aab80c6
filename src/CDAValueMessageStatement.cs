/*
 * Serializable subclass of CDAValueMessageStatementBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAValueMessageStatement : CDAValueMessageStatementBase
    {
        public CDAValueMessageStatement() { }
    }
} // namespace Base.Data.DataAccess
