$(function () {
    $('#rev_slider').revolution({ sliderLayout: 'fullscreen', responsiveLevels: [1240, 1024, 778, 480] });
});
