// Stand-in for Internet Explorer: gives Chromium the three IE behaviours the WQeditor script relies on. Load it after the controls.
(function () {
  Array.prototype.forEach.call(document.querySelectorAll("td.GaldanexContentTd iframe"), function (frame) {
    var win = frame.contentWindow;
    // IE fires the iframe's onblur when focus leaves the editing frame; Chromium fires blur only on the frame's window.
    win.addEventListener("blur", function () { frame.onblur(); });
    // IE's document.selection.createRange().pasteHTML(html): insert at the caret.
    win.document.selection = {
      createRange: function () {
        return { pasteHTML: function (html) { win.document.execCommand("insertHTML", false, html); } };
      }
    };
  });
  // IE asks for the URL itself when createlink comes without one.
  var formatText = WQFormatText;
  WQFormatText = function (command, option) {
    if (command == "createlink" && option == null) option = window.prompt("URL", "http://");
    formatText(command, option);
  };
})();
