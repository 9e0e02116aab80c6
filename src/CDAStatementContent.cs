/*
 * Serializable subclass of CDAStatementContentBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAStatementContent : CDAStatementContentBase
    {
        public CDAStatementContent() { }
    }
} // namespace Base.Data.DataAccess
