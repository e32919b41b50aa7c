<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <meta http-equiv="refresh" content="0;url=PobierzPlik.aspx?rodzaj=<%= HttpUtility.UrlEncode(Request["rodzaj"]) %>" />
    <title>Pobieranie pliku</title>
</head>
<body>Proszę czekać, trwa tworzenie pliku...</body>
</html>
