/*
 * Serializable subclass of CDAClassificationLayoutContentBase that adds nothing but a public
 * parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAClassificationLayoutContent : CDAClassificationLayoutContentBase
    {
        public CDAClassificationLayoutContent() { }
    }
} // namespace Base.Data.DataAccess
