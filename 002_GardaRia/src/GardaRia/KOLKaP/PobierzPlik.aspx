<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.PobierzPlik" %>
