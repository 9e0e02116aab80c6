/*
 * Declares a serializable data-access class that adds no members of its own and takes everything
 * from CDAExternalTokenTypeBase.
 */
#region

using System;
using System.Data.SqlClient;
using Base.Business;

using Base.Business.Entities;
using Base.Business.Entities.Generated;
using Base.Data.DataAccess.Generated;
using Welravia.Library;
using Welravia.Library.SQL.Attributes;
using Welravia.Web.Utils;
#endregion

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAExternalTokenType : CDAExternalTokenTypeBase
    {
    }
}
