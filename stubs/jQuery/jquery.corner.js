/*
 * Stand-in for the jquery.corner plugin (rounded corners), which no registry serves.
 * Only what the project calls: .corner(radius), e.g. .corner("8px"), done with CSS border-radius.
 * Needs jQuery.
 */
(function ($) {
	$.fn.corner = function (promien) {
		var r = (/(\d+)\s*px/.exec(promien || "") || [0, 10])[1] + "px";
		return this.css({ "border-radius": r, "-moz-border-radius": r, "-webkit-border-radius": r });
	};
})(jQuery);
