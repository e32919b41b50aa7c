<%@ WebService Language="C#" Class="Synorix.Uslugi" %>
