<%@ WebHandler Language="C#" Class="IST.Kartoteka" %>
