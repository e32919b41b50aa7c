#!/usr/bin/env bash
# Puts the jQuery files that brineBex's statement print (OswiadczeniePola.PobierzPdf) fetches from its web root
# into 004_brineBex/src: the real jQuery 1.8.3 from the npm registry (its package holds the browser build in
# tmp/jquery.js; fetched once into 004_brineBex/obj/jquery, outside git) and the stand-ins of this folder for
# jQuery UI 1.9.2 and jquery.corner, which no registry serves. Run by ./build.sh.
set -euo pipefail
cd "$(dirname "$0")/../.."
web=004_brineBex/src pobrane=004_brineBex/obj/jquery
mkdir -p "$web/Scripts" "$web/Styles" "$pobrane"
if [ ! -f "$pobrane/package/tmp/jquery.js" ]; then
	(cd "$pobrane" && npm pack jquery@1.8.3 --silent >/dev/null && tar -xzf jquery-1.8.3.tgz)
fi
cp -u "$pobrane/package/tmp/jquery.js" "$web/Scripts/jquery-1.8.3.min.js"
cp -u stubs/jQuery/jquery-ui-1.9.2.custom.min.js stubs/jQuery/jquery.corner.js "$web/Scripts/"
cp -u stubs/jQuery/jquery-ui-1.9.2.custom.min.css "$web/Styles/"
