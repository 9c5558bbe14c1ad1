/*
 * A plain stand-in for Slider Revolution, the commercial jQuery plugin that no registry serves.
 * It does only what the home page's markup uses: a fullscreen slider, the slide's background from its
 * img.rev-slidebg, .tp-caption layers placed and styled by their data-* attributes at the window's
 * responsive level, and the "scrollbelow" action. No transitions, frames, masks or text splitting.
 */
(function ($) {
    // A value written as a list, like ['80','80','65','80'], holds one entry a level;
    // a shorter list gives its last entry.
    function pick(value, level) {
        if (value === null || value.charAt(0) !== '[') return value;
        var list = value.slice(1, -1).split(',');
        return $.trim(list[Math.min(level, list.length - 1)]).replace(/['"]/g, '');
    }

    function px(value) {
        return /^-?\d+(\.\d+)?$/.test(value) ? value + 'px' : value;
    }

    // Where a layer of this size starts in this room: at the start, centred, or at the end, moved by the offset.
    function place(where, offset, room, size) {
        offset = parseFloat(offset) || 0;
        if (where === 'center' || where === 'middle') return (room - size) / 2 + offset;
        if (where === 'right' || where === 'bottom') return room - size - offset;
        return offset;
    }

    $.fn.revolution = function (options) {
        var $window = $(window), levels = options.responsiveLevels || [];

        return this.each(function () {
            var $slider = $(this), $slides = $slider.find('> ul > li'), $captions = $slider.find('.tp-caption');

            $slider.css({ position: 'relative', overflow: 'hidden' });
            $slider.children('ul').css({ listStyle: 'none', margin: 0, padding: 0, height: '100%' });
            $slides.css({ position: 'relative', height: '100%' }).each(function () {
                var $image = $(this).find('img.rev-slidebg').hide();
                $(this).css({
                    backgroundImage: 'url("' + $image.attr('src') + '")',
                    backgroundSize: $image.attr('data-bgfit'),
                    backgroundPosition: $image.attr('data-bgposition'),
                    backgroundRepeat: $image.attr('data-bgrepeat')
                });
            });

            function layout() {
                // The narrowest level at least as wide as the window; the widest where none is.
                var level = 0;
                $.each(levels, function (i, width) { if (width >= $window.width()) level = i; });
                if (options.sliderLayout === 'fullscreen') $slider.height($window.height());

                $captions.each(function () {
                    var caption = this, $caption = $(this);
                    function data(name) { return pick(caption.getAttribute('data-' + name), level); }

                    $caption.css({
                        position: 'absolute',
                        fontSize: px(data('fontsize')),
                        fontWeight: data('fontweight'),
                        lineHeight: px(data('lineheight')),
                        color: data('color'),
                        width: px(data('width')),
                        height: px(data('height')),
                        whiteSpace: data('whitespace'),
                        textAlign: data('textalign')
                    });
                    $caption.css({
                        left: place(data('x'), data('hoffset'), $slider.width(), $caption.outerWidth()),
                        top: place(data('y'), data('voffset'), $slider.height(), $caption.outerHeight())
                    });
                });
            }

            $captions.each(function () {
                var $caption = $(this);
                $.each(JSON.parse(this.getAttribute('data-actions') || '[]'), function (i, action) {
                    if (action.action !== 'scrollbelow') return;
                    $caption.on(action.event, function () {
                        var below = $slider.offset().top + $slider.outerHeight() + (parseFloat(action.offset) || 0);
                        $('html, body').animate({ scrollTop: below }, parseFloat(action.speed) || 0);
                    });
                });
            });

            layout();
            $window.on('resize', layout);
        });
    };
})(jQuery);
