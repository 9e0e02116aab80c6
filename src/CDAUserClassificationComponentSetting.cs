/*
 * Serializable subclass of CDAUserClassificationComponentSettingBase that adds nothing but a
 * public parameterless constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAUserClassificationComponentSetting : CDAUserClassificationComponentSettingBase
    {
        public CDAUserClassificationComponentSetting() { }
    }
} // namespace Base.Data.DataAccess
