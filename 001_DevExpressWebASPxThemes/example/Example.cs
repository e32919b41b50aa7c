using System;
using DevExpress.Web.ASPxThemes;

class Example {
	static void Main() {
		// an icon id names the icon that a web control shows
		Console.WriteLine(IconID.ActionsAbout16x16devav);
		Console.WriteLine(IconID.ZoomZoomin32x32gray);
	}
}
