/*
 * Serializable subclass of CDAUserEditorAnnouncementBase that adds only a public parameterless
 * constructor.
 */
using System;
using Base.Data.DataAccess.Generated;

namespace Base.Data.DataAccess
{
    [Serializable]
    public class CDAUserEditorAnnouncement : CDAUserEditorAnnouncementBase
    {
        public CDAUserEditorAnnouncement() { }
    }
} // namespace Base.Data.DataAccess
