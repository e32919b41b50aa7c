#!/usr/bin/env bash
# Puts the script libraries that the pages load into the web roots (the copies are not in git), fetched once by
# `npm pack` into 004_brineBex/obj/jquery: jQuery 1.8.3 (npm jquery, its browser build tmp/jquery.js), jQuery BlockUI
# (npm block-ui 2.70.1, jquery.blockUI.js) and jQuery UI (npm jquery-ui 1.10.4, the oldest served: jquery-ui.js less
# its line that requires jquery as a CommonJS module, and themes/base/jquery-ui.css with its images).
# GardaRia's pages load them from 002_GardaRia/src/GardaRia/Scripts, ePaski's Site.Master jQuery from
# 003_ePaski/src/ePaski/Scripts; brineBex's statement print (OswiadczeniePola.PobierzPdf) reads jQuery, jQuery UI
# under the names of its 1.9.2 custom build and the stand-in of this folder for jquery.corner, which no registry
# serves. Run by ./build.sh.
set -euo pipefail
cd "$(dirname "$0")/../.."
pobrane=004_brineBex/obj/jquery
mkdir -p "$pobrane"
for pakiet in jquery@1.8.3 block-ui@2.70.1 jquery-ui@1.10.4; do
	if [ ! -d "$pobrane/$pakiet/package" ]; then
		(cd "$pobrane" && npm pack "$pakiet" --silent >/dev/null && mkdir -p "$pakiet" && tar -xzf "${pakiet/@/-}.tgz" -C "$pakiet")
	fi
done
jquery=$pobrane/jquery@1.8.3/package/tmp/jquery.js blockui=$pobrane/block-ui@2.70.1/package/jquery.blockUI.js
ui=$pobrane/jquery-ui@1.10.4/package
sed "/^var jQuery = require('jquery');$/d" "$ui/jquery-ui.js" >"$pobrane/jquery-ui.js"

web=002_GardaRia/src/GardaRia/Scripts
mkdir -p "$web"
cp "$jquery" "$web/jquery-1.8.3.js"
cp "$blockui" "$pobrane/jquery-ui.js" "$ui/themes/base/jquery-ui.css" "$web/"
cp -r "$ui/themes/base/images" "$web/"

web=003_ePaski/src/ePaski/Scripts
mkdir -p "$web"
cp "$jquery" "$web/jquery-1.8.3.js"

web=004_brineBex/src
mkdir -p "$web/Scripts" "$web/Styles"
cp "$jquery" "$web/Scripts/jquery-1.8.3.min.js"
cp "$pobrane/jquery-ui.js" "$web/Scripts/jquery-ui-1.9.2.custom.min.js"
cp stubs/jQuery/jquery.corner.js "$web/Scripts/"
cp "$ui/themes/base/jquery-ui.css" "$web/Styles/jquery-ui-1.9.2.custom.min.css"
