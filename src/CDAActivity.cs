/*
 * Serializable subclass of CDAActivityBase adding only a public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAActivity : CDAActivityBase
    {
        public CDAActivity() { }
    }
} // namespace Base.Data.DataAccess
