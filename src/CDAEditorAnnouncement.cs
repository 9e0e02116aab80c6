/*
 * Serializable subclass of CDAEditorAnnouncementBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAEditorAnnouncement : CDAEditorAnnouncementBase
    {
        public CDAEditorAnnouncement() { }
    }
} // namespace Base.Data.DataAccess
