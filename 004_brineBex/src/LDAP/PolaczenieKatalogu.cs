using System;
using System.DirectoryServices;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;

namespace LDAP
{
    /// <summary>
    /// Wpis katalogu, który przy zwolnieniu zamyka swoje połączenie z serwerem LDAP łagodnie
    /// (zob. PolaczenieKatalogu.Zamknij).
    /// </summary>
    internal class WpisKatalogu : DirectoryEntry
    {
        public WpisKatalogu(string sciezka, string uzytkownik, string haslo, AuthenticationTypes rodzajAutoryzacji)
            : base(sciezka, uzytkownik, haslo, rodzajAutoryzacji)
        {
        }

        protected override void Dispose(bool disposing)
        {
            PolaczenieKatalogu.Zamknij(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Wyszukiwanie w katalogu, które przy zwolnieniu zamyka swoje połączenie łagodnie
    /// (zob. PolaczenieKatalogu.Zamknij).
    /// </summary>
    internal class SzukanieWKatalogu : DirectorySearcher
    {
        public SzukanieWKatalogu(DirectoryEntry katalog, string filtr)
            : base(katalog, filtr)
        {
        }

        protected override void Dispose(bool disposing)
        {
            PolaczenieKatalogu.Zamknij(this);
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Pod Mono System.DirectoryServices rozmawia z serwerem przez Novell.Directory.Ldap, którego
    /// połączenie ma własny wątek czytający odpowiedzi. Zamknięcie połączenia z innego wątku
    /// przerywa ten wątek przez Thread.Abort w trakcie oczekiwania na gnieździe, co w Mono 6.8
    /// potrafi wywrócić cały proces (SIGSEGV). Dlatego przed zamknięciem gniazdo jest zamykane do
    /// odczytu i zapisu: wątek czytający dostaje koniec strumienia i kończy się sam, a samo
    /// zamknięcie połączenia nie ma już kogo przerywać. Poza Mono nic się nie dzieje.
    /// </summary>
    internal static class PolaczenieKatalogu
    {
        private static readonly bool Mono = Type.GetType("Mono.Runtime") != null;

        internal static void Zamknij(object obiekt)
        {
            if (!Mono || obiekt == null) return;
            try
            {
                object polaczenieLdap = Pole(obiekt, "Novell.Directory.Ldap.LdapConnection");
                object polaczenie = polaczenieLdap == null ? null : Pole(polaczenieLdap, "Novell.Directory.Ldap.Connection");
                if (polaczenie == null) return;
                TcpClient gniazdo = Pole(polaczenie, typeof(TcpClient).FullName) as TcpClient;
                FieldInfo watek = Szukaj(polaczenie.GetType(), typeof(Thread).FullName, "reader");
                if (gniazdo == null || gniazdo.Client == null || watek == null || watek.GetValue(polaczenie) == null) return;
                gniazdo.Client.Shutdown(SocketShutdown.Both);
                for (int i = 0; i < 400 && watek.GetValue(polaczenie) != null; i++) Thread.Sleep(5);
            }
            catch (Exception)
            {
                // połączenie już zamknięte: zostaje zwykłe zamknięcie
            }
        }

        private static object Pole(object obiekt, string typ)
        {
            FieldInfo pole = Szukaj(obiekt.GetType(), typ, null);
            return pole == null ? null : pole.GetValue(obiekt);
        }

        private static FieldInfo Szukaj(Type klasa, string typ, string nazwa)
        {
            for (Type t = klasa; t != null; t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    if (f.FieldType.FullName == typ && (nazwa == null || f.Name == nazwa)) return f;
                }
            }
            return null;
        }
    }
}
