var FILE1 = "[FILE1]";
var FILE2 = "[FILE2]";
var START = [START];
var MAXVIDEOS = [MAXVIDEOS];
var DIRCUT = [[DIRCUT]];
var BOUNDS = [[BOUNDS]];
var BANNERIMG = "[BANNERIMG]";
var BANNERTEXT = "[BANNERTEXT]";
var INITUI = [INITUI];

// The video is a grid of all cameras, 2x2 up to four and 3x3 above; one cell shows at a time.
var SIDE = MAXVIDEOS > 4 ? 3 : 2;
var video = document.getElementById("video");
var buttons = [];
var cam = -1;
var cut = -1;

// A camera can be chosen only while the time is inside its content length.
function available(c) {
    return video.currentTime * 1000 < BOUNDS[c];
}

function select(c) {
    if (c < 0 || c >= MAXVIDEOS || !available(c)) return;
    cam = c;
    video.style.width = (SIDE * 100) + "%";
    video.style.height = (SIDE * 100) + "%";
    video.style.left = -(c % SIDE) * 100 + "%";
    video.style.top = -Math.floor(c / SIDE) * 100 + "%";
    for (var i = 0; i < buttons.length; i++) buttons[i].className = i == c ? "active" : "";
}

// Switch points: the camera of the last point that playback has passed
function update() {
    var n = -1;
    for (var i = 0; i < DIRCUT.length; i++) if (DIRCUT[i].time <= video.currentTime) n = i;
    if (n != cut) {
        cut = n;
        select(n > -1 ? DIRCUT[n].cam - 1 : START);
    }
    for (var i = 0; i < buttons.length; i++) buttons[i].disabled = !available(i);
    if (video.duration) document.getElementById("seek").value = video.currentTime / video.duration * 1000;
}

function init() {
    if (INITUI == 1) {
        var banner = document.getElementById("banner");
        banner.style.display = "block";
        var img = document.getElementById("bannerimg");
        if (BANNERIMG) img.src = "images/" + BANNERIMG; else img.style.display = "none";
        document.getElementById("bannertext").innerHTML = BANNERTEXT;
    }
    var cams = document.getElementById("cams");
    for (var i = 0; i < MAXVIDEOS; i++) {
        var b = document.createElement("button");
        b.textContent = "Cam-" + (i + 1);
        b.onclick = (function (c) { return function () { select(c); }; })(i);
        cams.appendChild(b);
        buttons.push(b);
    }
    // Smartphones take the smaller video
    video.src = window.matchMedia("(max-width: 767px)").matches ? FILE2 : FILE1;
    var play = document.getElementById("play");
    play.onclick = function () { if (video.paused) video.play(); else video.pause(); };
    video.onplay = function () { play.textContent = "Pause"; };
    video.onpause = function () { play.textContent = "Play"; };
    video.onplaying = function () { video.style.visibility = "visible"; };
    video.ontimeupdate = update;
    document.getElementById("seek").oninput = function () {
        if (video.duration) video.currentTime = this.value / 1000 * video.duration;
    };
    select(START);
}

init();
