/*
 * Holds the data for one PIT-11 declaration as an IPitElement: its Guid, a Wersja version, a
 * browse flag and a reference string, each read and written through plain properties, and lists
 * the versions in the nested Wersja enum.
 */
using System;
using System.Windows.Forms;
using GalleLio.KOLKaP.Place.ClassEDeklaracje;
using GalleLio.KOLKaP.Place.Forms;

namespace GalleLio.KOLKaP.Place.Forms
{
    public class FormRapPit11
    {
   	    public class Pit11Element:  IPitElement
		{
			private Wersja  v;
            private Guid id;
            private bool przegladanie;
            private string refId;
            /// <summary>
            /// Leaves przegladanie at false and refId at null.
            /// </summary>
            public Pit11Element(Guid id, Wersja  v)
			{
				this.v=v;
                this.id = id;
            }
            /// <summary>
            /// refId stays null here.
            /// </summary>
            public Pit11Element(Guid id, Wersja  v, bool przegladanie)
            {
                this.v = v;
                this.id = id;
                this.przegladanie=przegladanie;
            }
            public Pit11Element(Guid id, Wersja v, bool przegladanie, string refId)
            {
                this.v = v;
                this.id = id;
                this.przegladanie = przegladanie;
                this.refId = refId;
            }
            public Guid IdDeklaracji 
			{
                get { return id; }
				set { id = value; }
			}
            public Wersja WersjaPit
			{
				get { return v; }
				set { v = value; }
			}
            public bool Przegladanie
            {
                get { return przegladanie; }
                set { przegladanie = value; }
            }
            public string RefId
            {
                get { return refId; }
                set { refId = value; }
            }
        }

	    /// <summary>
	    /// Values count from zero, so V12 is 0 and is also default(Wersja), while brak, the
	    /// fifteenth member, is 14.
	    /// </summary>
	    public enum  Wersja
        {
            V12,V14,V15, V16, V17, V18, V19, V20, V21, V22, V23, V24, V25, V26,brak
        }
	}

}
