<%@ Page Language="C#" AutoEventWireup="true" Inherits="GardaRia.KOLKaP.Default2" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD HTML 4.01 Frameset//EN" "http://www.w3.org/TR/html4/frameset.dtd">
<html>
<head>
    <meta charset="utf-8" />
    <title>GardaRia</title>
</head>
<frameset rows="90,*">
    <frame name="Baner" id="Baner" src="Baner.aspx" scrolling="no" />
    <frameset cols="240,*">
        <frame name="Menu" id="Menu" src="Menu2.aspx" />
        <frame name="KOLKaP" id="KOLKaP" src="KOLKaP.aspx" />
    </frameset>
</frameset>
</html>
