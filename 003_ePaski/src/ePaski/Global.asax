<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="ePaski.Global" %>
