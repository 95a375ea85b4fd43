/*
 * Renders a rich-text editor as one block of HTML, CSS and script, and keeps its content in view
 * state across postbacks. On each render, RenderControl finds the application root prefix for
 * image and dialog-page URLs, builds a style block, a script block and a four-row table, and
 * writes them in one call. In the browser, an editable iframe is filled from a hidden textarea
 * named with the control's UniqueID, and leaving the iframe copies its HTML back into that
 * textarea. On postback, LoadPostData reads the textarea's value from the form and stores it
 * through Text into ViewState["Text"], which refills the textarea on the next render. Width and
 * Height only feed the CSS of the next render.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.ComponentModel;
using System.Web.Hosting;
namespace WQeditControl
{
    /// <summary>
    /// Element ids in the markup are built from ClientID, and the textarea's name is UniqueID, the
    /// key ASP.NET uses to find this control's value in the posted form. IPostBackDataHandler makes
    /// the framework call LoadPostData with that value during postback processing. The editor keeps
    /// its content only in ViewState["Text"], reached through Text and viewText.
    /// </summary>
    public class WQeditor : System.Web.UI.Control, IPostBackDataHandler, IPostBackEventHandler, INamingContainer
    {
        
        /// <summary>
        /// Default CSS width of the editor table and hidden textarea, used until Width is set; the
        /// setter keeps a "px" suffix on values it stores.
        /// </summary>
        private string _width = "550px";
        /// <summary>
        /// Default CSS height, kept the same way as _width and written into the same two CSS rules.
        /// </summary>
        private string _height = "300px";
        /// <summary>
        /// Prefix for every image URL and both dialog-page URLs in the markup. RenderControl
        /// replaces it with the application path plus a slash when the application is not at the
        /// site root. The new value stays on this instance for later renders.
        /// </summary>
        private string RootPath = "/";
        public WQeditor()
        {
        }
        /// <summary>
        /// The framework calls this after LoadPostData returns true; its body is empty, so a
        /// changed value raises no event.
        /// </summary>
        public void RaisePostDataChangedEvent()
        { }
        /// <summary>
        /// Postback events sent to this control are accepted and ignored.
        /// </summary>
        public void RaisePostBackEvent(string eventArgument)
        { }
        /// <summary>
        /// Compares the stored text with the posted textarea value and reports whether it changed.
        /// For example, with "abc" in view state and "abc" posted it returns false and leaves state
        /// alone; with "abd" posted it stores "abd" and returns true.
        /// </summary>
        public bool LoadPostData(string postDataKey, System.Collections.Specialized.NameValueCollection postCollection)
        {
            // viewText maps a missing view-state entry to "", so presentValue is a string even on
            // the first postback.
            String presentValue=viewText;
            String postedValue = postCollection[postDataKey];
            // If the form lacks the key, postedValue is null and Equals(null) is false. In that
            // case Text is set to null and true is returned; later reads through viewText still
            // yield "".
            if (presentValue == null || !presentValue.Equals(postedValue))
            {
                Text = postedValue;
                return true;
            }
            return false;
        
        }
        /// <summary>
        /// The getter goes through viewText, so it yields "" rather than null. The setter stores
        /// whatever it is given, null included, straight into view state.
        /// </summary>
        [Bindable(true)]
        [Category("Appearance")]
        [DefaultValue("")]
        [Description("返回和设置WQedit控件的显示文本")]
        [Localizable(true)]
        public string Text
        {
            get { return viewText; }
            // Writing to ViewState makes the value persist across postbacks once view state is
            // being tracked. The same entry is what RenderControl HTML-encodes into the textarea.
            set { ViewState["Text"] = value; }
        }
        /// <summary>
        /// Stored only in the _width field, not view state, so a value set in code lasts for this
        /// instance's life and is not restored from postback state.
        /// </summary>
        [Description("返回和设置WQedit控件的宽度")]
        public string Width
        {
            get { return _width; }
            set
            {
                string _value = _width;
                // An empty string keeps the current width instead of clearing it. A null value
                // reaches IndexOf and throws.
                if (value != "")
                {
                    // Appends "px" when the text has no "px" anywhere: "600" becomes "600px", and
                    // "600px" is kept as it is.
                    if (value.IndexOf("px") == -1) _value = value + "px"; else _value = value;
                }
                _width = _value;
            }
        }
        /// <summary>
        /// Works like Width: kept in the _height field and read only when the CSS is built.
        /// </summary>
        [Description("返回和设置WQedit控件的高度")]
        public string Height
        {
            get { return _height; }
            set
            {
                string _value = _height;

                // An empty string keeps the previous height; otherwise "400" is stored as "400px"
                // and values already holding "px" are unchanged.
                if (value != "")
                {
                    if (value.IndexOf("px") == -1) _value = value + "px"; else _value = value;
                }
                _height = _value;
            }
        }
        /// <summary>
        /// Single read path for the stored text, used by Text, LoadPostData and RenderControl. A
        /// null or missing ViewState["Text"] comes back as "".
        /// </summary>
        string viewText
        {
            get { 
            string str=(string)ViewState["Text"];
            return str==null ?"":str;
            }
        }
        /// <summary>
        /// Writes the whole editor as literal markup after the base rendering, instead of building
        /// child controls. The style and script blocks are emitted again for every instance on the
        /// page.
        /// </summary>
        public override void RenderControl(HtmlTextWriter writer)
        {
            base.RenderControl(writer);
            // A hidden control writes no editor markup, but the base rendering above has already
            // run.
            if (!this.Visible) return;
            // "/" is kept when running in a designer, where no request is read and no cookie is
            // set.
            string appPath = "/";
            if (this.DesignMode == false)
            {
                // ApplicationPath is "/" for a site-root application and "/name" for one in a
                // virtual directory.
                appPath = System.Web.HttpContext.Current.Request.ApplicationPath;
                // Adds a WQeditCookie with value "WQedit" to the response only when the request
                // did not carry one, so later requests do not add it again.
                if (System.Web.HttpContext.Current.Request.Cookies["WQeditCookie"] == null)
                {
                    HttpCookie editCookie = new HttpCookie("WQeditCookie");
                    editCookie.Value = "WQedit";
                    System.Web.HttpContext.Current.Response.Cookies.Add(editCookie);
                }
            }
            // Turns "/shop" into "/shop/" so that "editimage/bold.gif" resolves to
            // "/shop/editimage/bold.gif". For a root application, RootPath keeps its current
            // value.
            if (appPath != "/")
            {
                RootPath = appPath + "/";
            }
            // Global rules for input, iframe and .t1 apply to the whole page. The rest are scoped
            // by ClientID + "_WQEditTable", so this table takes _width and _height and its hidden
            // textarea gets the same size. Toolbar backgrounds come from one sprite, skins.png
            // under RootPath, shifted per state: links at -66px, hovered links at -88px,
            // separators at -22px, 0px and -44px. The string ends by opening a script element that
            // scriptHtml fills and closes, so the two must be joined in this order.
            string styleHtml = "\r\n<style type=\"text/css\">\r\ninput\r\n{\r\n" +
                  "\tfont-size:12px;\r\n" +
                  "\tpadding:4px;\r\n\tfont-family:Tahoma;\r\n\tcolor:#444444;\r\n}\r\n.t1\r\n{\r\n\tfont-size:12px;\r\n\tcolor:#444444;\r\n\tfont-family:Tahoma;\r\n" +
                  "}\r\niframe\r\n{\r\n" +
                  "\tborder:solid 1px #EAEAEA;\r\n\twidth:100%;\r\n\theight:100%;\r\n\tpadding:0px;\r\n\tmargin:0px;\r\n}\r\n\r\n#"+this.ClientID+"_WQEditTable\r\n{\r\n\twidth:" + _width +
                  ";\r\n\theight:"+_height+";\r\n\tborder:solid 1px #A0B2C3;\r\n" +
                  "\tbackground-color:#D5E4F2;\r\n}\r\n\r\n#"+this.ClientID+"_WQEditTable .GaldanexEditTd\r\n{\r\n" +
                  "\twidth:auto;\r\n    height:auto;\r\n}\r\n#"+this.ClientID+"_WQEditTable .GaldanexEditTd a\r\n{\r\n" +
                  "\tdisplay:block;\r\n\twidth:auto;\r\n\theight:22px;\r\n\tbackground:url(\""+RootPath+"editimage/skins.png\") repeat-x left -66px;\r\n" +
                  "\ttext-decoration:none;\r\n\tfloat:left;\r\n}\r\n#"+this.ClientID+"_WQEditTable .GaldanexEditTd a:hover\r\n{    \r\n" +
                  "\tbackground-color:#EAF2F9;\r\n\tbackground-position:left -88px;\r\n}\r\n" +
                  "#"+this.ClientID+"_WQEditTable .GaldanexEditTd img\r\n{\r\n" +
                  "\tvertical-align:middle;\r\n\tborder:0px;\r\n}\r\n#"+this.ClientID+"_WQEditTable .GaldanexEditTd .sLeft\r\n{\r\n" +
                  "\tdisplay:block;\r\n\tfloat:left;\r\n\twidth:2px;\r\n\theight:22px;\r\n\tbackground:url(\""+RootPath+"editimage/skins.png\") no-repeat left -22px;\r\n}\r\n#"+this.ClientID+"_WQEditTable .GaldanexEditTd .sRight\r\n{\r\n" +
                  "\tdisplay:block;\r\n\tfloat:left;\r\n\twidth:2px;\r\n\theight:22px;\r\n\tbackground:url(\""+RootPath+"editimage/skins.png\") no-repeat left 0px;\r\n\tmargin:0px 4px 0px 0px;\r\n" +
                  "}\r\n#"+this.ClientID+"_WQEditTable .GaldanexEditTd .sCenter\r\n{\r\n" +
                  "\tdisplay:block;\r\n\tfloat:left;\r\n\twidth:2px;\r\n\theight:22px;\r\n\tbackground:url(\""+RootPath+"editimage/skins.png\") no-repeat left -44px;\r\n}\r\n\r\n#"+this.ClientID+"_WQEditTable .GaldanexContentTd\r\n{\r\n" +
                  "\theight:100%;\r\n    vertical-align:top;\r\n    background-color:#FFFFFF;\r\n}\r\n\r\ntd.GaldanexModelTd a\r\n{\r\n" +
                  "\tpadding:4px;\r\n\tborder:solid 1px #D5E4F2;\r\n\ttext-decoration:none;\t\r\n\tdisplay:block;\r\n\twidth:auto;\r\n" +
                  "\theight:auto;\r\n\tfloat:left;\r\n\tcolor:#444444;\r\n\tfont-size:12px;\r\n\tfont-family:Tahoma;\r\n}\r\ntd.GaldanexModelTd a:hover\r\n{\r\n" +
                  "\tborder-top:solid 1px #FFFFFF;\r\n\tborder-left:solid 1px #FFFFFF;\r\n\tborder-bottom:solid 1px #ADC3D8;\r\n" +
                  "\tborder-right:solid 1px #ADC3D8;\r\n}\r\ntd.GaldanexModelTd img\r\n{\r\n" +
                  "\tborder:0px;\r\n\tvertical-align:middle;\r\n}\r\ntd.GaldanexModelTd Label\r\n{\r\n" +
                  "\tdisplay:block;\r\n\tpadding:4px;\r\n\ttext-decoration:none;\t\r\n\tborder-top:solid 1px #ADC3D8;\r\n" +
                  "\tborder-left:solid 1px #ADC3D8;\r\n\tborder-bottom:solid 1px #FFFFFF;\r\n\tborder-right:solid 1px #FFFFFF;\r\n" +
                  "\twidth:auto;\r\n\theight:auto;\r\n\tbackground-color:#F3F9FE;\r\n\tfloat:left;\r\n\tcolor:#444444;\r\n" +
                  "\tfont-size:12px;\r\n\tfont-family:Tahoma;\r\n}\r\ndiv.GaldanexShowFormDiv\r\n{\r\n" +
                  "\tborder:solid 1px #A0B2C3;\t\r\n\twidth:auto;\r\n\theight:auto;\r\n\tposition:absolute;\r\n" +
                  "\tleft:0px;\r\n\ttop:0px;\r\n\tdisplay:none;\t\r\n}\r\ndiv.GaldanexShowFormBG\r\n{\r\n" +
                  "\tbackground-color:#FFFFFF;\r\n\twidth:100%;\r\n\theight:100%;\r\n\tposition:absolute;\r\n\tleft:0px;\r\n\ttop:0px;\r\n" +
                  "\tdisplay:none;\r\n}\r\ndiv.GaldanexShowFormDiv iframe\r\n{\r\n" +
                  "\tmargin:0px;\r\n\tpadding:0px;\r\n\tborder-style:none;\r\n\tbackground-color:#FFFFFF;\r\n}\r\n.GaldanexEditTd textarea\r\n{\r\n  width:" +
                  _width +
                  ";\r\n" +
                  "  height:" +
                  _height +
                  ";\r\n" +
                  "  position:relative;\r\n  display:none;\r\n}\r\n</style>\r\n<script language=\"JavaScript\">\r\n";
            // Page-level functions act through the globals WQeditObj (the iframe), WQtrList (the
            // table rows) and _XHobj (the mode cell). WQmodeXHPost("code") hides both toolbar rows
            // and shows the iframe's HTML as plain text; "design" parses that text back into HTML.
            // WQeditInsertHTML chooses markup by substring: "a.png" gives an img tag, media
            // extensions prompt for "width,height" and split on the comma, text containing
            // "<table" is pasted as is, and anything else becomes a link to itself. openShowDialog
            // builds the half-transparent overlay and dialog, placing it at (clientWidth-500)/2,
            // which is 250px in a 1000px viewport.
            string scriptHtml="function WQFormatText(command,option)\r\n{\r\n  WQeditObj.contentWindow.focus();\r\n  " +
                "WQeditObj.contentWindow.document.execCommand(command,'',option);\r\n}\r\nfunction WQselectFontFamily(_fontPro,_fontFamily)\r\n{\r\n  " +
                "WQeditObj.contentWindow.focus();\r\n  WQeditObj.contentWindow.document.execCommand(_fontPro,'',_fontFamily);\r\n}\r\nfunction WQEditPrint()\r\n{\r\n" +
                "WQeditObj.contentWindow.window.print();\r\n}\r\nfunction WQmodeXHPost(_post)\r\n{\r\n" +
                "  XHimg1=\"<img src=\\\"" +
                RootPath +
                            "editimage/mode_design.gif\\\" alt=\\\"设计\\\" />设计\";\r\n" +
                "  XHimg2=\"<img src=\\\"" +
                RootPath +
                "editimage/mode_code.gif\\\" alt=\\\"代码\\\" />代码\";\r\n" +
                "  XHalink1=\"<a href=\\\"JavaScript:WQmodeXHPost('design')\\\">\"+XHimg1+\"</a>\";\r\n" +
                "  XHalink2=\"<a href=\\\"JavaScript:WQmodeXHPost('code')\\\">\"+XHimg2+\"</a>\";\r\n" +
                "  XHlabel1=\"<label>\"+XHimg1+\"</label>\";\r\n  XHlabel2=\"<label>\"+XHimg2+\"</label>\";\r\n" +
                "  if(_post==\"code\")\r\n  {\r\n" +
                "    _XHobj.innerHTML=XHalink1+XHlabel2;\r\n    WQtempContent=WQeditObj.contentWindow.document.body.innerHTML;\r\n" +
                "    WQtrList[0].style.display=WQtrList[1].style.display=\"none\";\r\n" +
                "    WQeditObj.contentWindow.document.body.innerText=WQtempContent;\r\n" +
                "    WQeditModel=\"code\";\r\n  }\r\n  else if(_post==\"design\")\r\n  {\r\n    " +
                "_XHobj.innerHTML=XHlabel1+XHalink2;\r\n    WQtempContent=WQeditObj.contentWindow.document.body.innerText;\r\n    " +
                "WQtrList[0].style.display=WQtrList[1].style.display=\"block\";\r\n    " +
                "WQeditObj.contentWindow.document.body.innerHTML=WQtempContent;\r\n" +
                "    " +
                "WQeditModel==\"design\";\r\n  }\r\n}\r\nfunction WQappla(aobj,invalue)\r\n{\r\n" +
                "  if(navigator.appName==\"Netscape\")\r\n  {\r\n" +
                "    aobj.style.opacity=invalue/100;\r\n  }\r\n" +
                "  else\r\n  {\r\n" +
                "    aobj.style.filter=\"alpha(opacity=\"+invalue+\")\";\r\n  }  \r\n}\r\n" +
                "function WQeditboxBlur(WQeditFrame,WQeditHiddenID)\r\n{\r\n" +
                "  WQeditHidden=document.getElementById(WQeditHiddenID);  \r\n" +
                "  WQeditHidden.value=WQeditFrame.contentWindow.document.body.innerHTML;  \r\n" +
                "}\r\n" +
                "function WQeditInsertPast()\r\n{\r\n" +
                "  WQIframePast=document.createElement(\"IFRAME\");\r\n" +
                "  WQIframePast.frameborder=\"0\";\r\n  " +
                "WQIframePast.scrolling=\"no\";\r\n  WQIframePast.src=\""+RootPath+"ELROREL.InsertPast.aspx\";  \r\n" +
                "  _WQInsertPast=new openShowDialog(WQIframePast,\"500px\",\"434px\");\r\n" +
                "  _WQInsertPast.show();\r\n}\r\n" +
                "function WQeditInsertTable()\r\n{\r\n" +
                "  WQIframeTable=document.createElement(\"IFRAME\");\r\n" +
                "  WQIframeTable.frameborder=\"0\";\r\n  WQIframeTable.scrolling=\"no\";\r\n" +
                "  WQIframeTable.src=\""+RootPath+"ELROREL.InsertTable.aspx\";\r\n" +
                "  _WQInsertTable = new openShowDialog(WQIframeTable,\"300px\",\"210px\");\r\n  " +
                "_WQInsertTable.show();\r\n}\r\n" +
                "function WQeditInsertHTML(_WQurl)\r\n{\r\n" +
                "  WQeditObj.contentWindow.focus();\r\n  " +
                "WQ_editObj=WQeditObj.contentWindow.document.selection.createRange();\r\n  " +
                "var _insertEditHtml=\"\";\r\n  " +
                "if(_WQurl.indexOf(\".jpg\")!=-1 || " +
                "_WQurl.indexOf(\".png\")!=-1 " +
                "|| _WQurl.indexOf(\".bmp\")!=-1 || " +
                "_WQurl.indexOf(\".gif\")!=-1)\r\n  {\r\n" +
                "    _insertEditHtml=\"<img src=\\\"\"+_WQurl+\"\\\" />\";\r\n  }\r\n" +
                "  else if(_WQurl.indexOf(\".swf\")!=-1)\r\n  {\r\n" +
                "    _WQembed=window.prompt(\"请输入FLASH文件的宽度和高度(width,height)\",\"300,200\");\r\n    " +
                "_WQembedSize=_WQembed.split(\",\");\r\n    " +
                "if(_WQembed!=\"\" || _WQembed!=null)\r\n    {\r\n      " +
                "_insertEditHtml=\"<embed src=\\\"\"+_WQurl+\"\\\" quality=\\\"high\\\" width=\\\"\"+_WQembedSize[0]+\"\\\" height=\\\"\"+_WQembedSize[1]+\"\\\" align=\\\"middle\\\" allowScriptAccess=\\\"allways\\\" mode=\\\"transparent\\\" type=\\\"application/x-shockwave-flash\\\"></embed>\"  \r\n" +
                "    }\r\n    else\r\n    {\r\n      return;\r\n    }\r\n" +
                "  }else if(_WQurl.indexOf(\".mp3\")!=-1 || " +
                "_WQurl.indexOf(\".wmv\")!=-1 || " +
                "_WQurl.indexOf(\".avi\")!=-1 || " +
                "_WQurl.indexOf(\".mpeg\")!=-1 || " +
                "_WQurl.indexOf(\".wma\")!=-1)\r\n  {\r\n" +
                "    _WQmediaplay=window.prompt(\"请输入媒体文件的宽度和高度(width,height)\",\"300,71\");\r\n    " +
                "_WQplaySize=_WQmediaplay.split(\",\");\r\n    " +
                "if(_WQmediaplay!=\"\" || _WQmediaplay!=null)\r\n    {\r\n      " +
                "_insertEditHtml=\"<embed src=\\\"\"+_WQurl+\"\\\" width=\\\"\"+_WQplaySize[0]+\"\\\" height=\\\"\"+_WQplaySize[1]+\"\\\" autostart=\\\"auto\\\" ShowStatusBar=\\\"1\\\">\";\r\n    }\r\n" +
                "    else\r\n    {\r\n    return;\r\n    }\r\n  }else if(_WQurl.indexOf(\"<table\")!=-1)\r\n" +
                "  {\r\n    _insertEditHtml=_WQurl;\r\n  }else{\r\n    _insertEditHtml=\"<a href=\\\"\"+_WQurl+\"\\\">\"+_WQurl+\"</a>\";\r\n  }\r\n  " +
                "WQ_editObj.pasteHTML(_insertEditHtml);\r\n  WQeditInsertClosed();\r\n}\r\n" +
                "function WQeditInsertClosed()\r\n{\r\n" +
                "  if(_WQInsertPast!=false)\r\n  {\r\n" +
                "    _WQInsertPast.closed();\r\n    _WQInsertPast=false;\r\n  }\r\n" +
                "  if(_WQInsertTable!=false)\r\n  {\r\n" +
                "    _WQInsertTable.closed();\r\n    _WQInsertTable=false;\r\n  } \r\n}\r\n\r\n" +
                "function openShowDialog(_InnerHTMLobj,_InsertHTMLwidth,_InsertHTMLheight)\r\n{\r\n  " +
                "var _showBGobj=document.createElement(\"DIV\");\r\n" +
                "  _showBGobj.className=\"GaldanexShowFormBG\";  \r\n" +
                "  _showBGobj.style.height=document.documentElement.clientHeight+\"px\";\r\n" +
                "  WQappla(_showBGobj,50);\r\n  var _showFormDialog=document.createElement(\"DIV\");\r\n" +
                "  _showFormDialog.className=\"GaldanexShowFormDiv\";\r\n" +
                "  _showFormDialog.style.width=_InsertHTMLwidth;\r\n  " +
                "_showFormDialog.style.height=_InsertHTMLheight;\r\n  " +
                "_showFormDialog.appendChild(_InnerHTMLobj);\r\n" +
                "  document.body.appendChild(_showBGobj);\r\n" +
                "  document.body.appendChild(_showFormDialog);\r\n" +
                "  _showFormDialog.style.left=(document.documentElement.clientWidth-500)/2+\"px\";\r\n  " +
                "_showFormDialog.style.top=(document.documentElement.clientHeight-434)/2+\"px\";\r\n" +
                "  this.show=function()\r\n" +
                "  {\r\n    _showBGobj.style.display=_showFormDialog.style.display=\"block\";\r\n  }\r\n " +
                " this.closed=function()\r\n  {\r\n    _showBGobj.style.display=_showFormDialog.style.display=\"none\";\r\n  }  \r\n  " +
                "_showBGobj.ondblclick=function()\r\n  {\r\n    WQeditInsertClosed();\r\n  }\r\n}\r\n</script>";
            
                // The script relies on this row order: rows 0 and 1 hold the toolbars that code
                // mode hides, row 2 the editing iframe, row 3 the mode cell found as WQtrList[3].
                // Clicking the table rebinds the shared globals to this instance, since every
                // instance emits the same names. The hidden textarea holds the HTML-encoded text
                // and is what posts back; the iframe's onblur copies its HTML into it. The closing
                // script must follow the table because it looks up both by id. It then opens an
                // empty document in design mode and loads the textarea value into its body.
                string editorHtml = styleHtml+scriptHtml+"\r\n<table cellpadding=\"0\" cellspacing=\"4\" ID=\"" + this.ClientID + "_WQEditTable\" onclick=\"WQeditObj=this.getElementsByTagName('IFRAME')[0];WQtrList=this.getElementsByTagName('TR');_XHobj=WQtrList[3].getElementsByTagName('TD')[0];\">\r\n" +
                  "      <tr>\r\n" +
                  "      <td class=\"GaldanexEditTd\">\r\n" +
                  "        <label class=\"sLeft\"></label>          \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('bold');\">" +
                  "<img src=\"" + RootPath + "editimage/bold.gif\" alt=\"加粗\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('italic');\"><img src=\"" + RootPath + "editimage/italic.gif\" alt=\"倾斜\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('underline');\"><img src=\"" + RootPath + "editimage/underline.gif\" alt=\"下划线\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('strikethrough');\"><img src=\"" + RootPath + "editimage/strikethrough.gif\" alt=\"删除线\" /></a>\r\n" +
                  "        <label class=\"sCenter\"></label>      \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('superscript');\"><img src=\"" + RootPath + "editimage/superscript.gif\" alt=\"上标\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('subscript');\"><img src=\"" + RootPath + "editimage/subscript.gif\" alt=\"下标\" /></a>\r\n" +
                  "        <label class=\"sRight\"></label>\r\n" +
                  "        <select onchange=\"WQselectFontFamily('fontname',this.value)\">\r\n" +
                  "        <option>字体</option>\r\n" +
                  "\t\t<option value=\"Arial\">Arial</option>\r\n" +
                  "\t\t<option value=\"Courier New\">Courier New</option>\r\n" +
                  "\t\t<option value=\"Garamond\">Garamond</option>\r\n" +
                  "\t\t<option value=\"Georgia\">Georgia</option>\r\n" +
                  "\t\t<option value=\"Tahoma\">Tahoma</option>\r\n" +
                  "\t\t<option value=\"Times New Roman\">Times New Roman</option>\r\n" +
                  "\t\t<option value=\"Verdana\">Verdana</option>\r\n" +
                  "\t\t<option value=\"宋体\">宋体</option>\r\n" +
                  "\t\t<option value=\"幼圆\">幼圆</option>\r\n" +
                  "\t\t<option value=\"楷体_GB2312\">楷体_GB2312</option>\r\n" +
                  "\t\t<option value=\"仿宋_GB2312\">仿宋_GB2312</option>\r\n" +
                  "\t\t<option value=\"黑体\">黑体</option>\r\n" +
                  "\t\t<option value=\"隶书\">隶书</option>\r\n        </select>\r\n        <select onchange=\"WQselectFontFamily('fontsize',this.value)\">\r\n" +
                  "        <option>字号</option>\r\n        <option value=\"1\">1</option>\r\n\t\t<option value=\"2\">2</option>\r\n" +
                  "\t\t<option value=\"3\">3</option>\r\n\t\t<option value=\"4\">4</option>\r\n\t\t<option value=\"5\">5</option>\r\n" +
                  "\t\t<option value=\"6\">6</option>\r\n        </select>\r\n        <select onchange=\"WQselectFontFamily('forecolor',this.value)\">\r\n" +
                  "        <option>字体颜色</option>\r\n\t\t<option value=\"#FFFFFF\" style=\"background-color:#FFFFFF;color:#000000;\">#FFFFFF</option>\r\n" +
                  "\t\t<option value=\"#BFBFBF\" style=\"background-color:#BFBFBF;color:#000000;\">#BFBFBF</option>\r\n" +
                  "\t\t<option value=\"#A5A5A5\" style=\"background-color:#A5A5A5;color:#000000;\">#A5A5A5</option>\r\n" +
                  "\t\t<option value=\"#000000\" style=\"background-color:#000000;color:#FFFFFF;\">#000000</option>\r\n" +
                  "\t\t<option value=\"#938953\" style=\"background-color:#938953;color:#5D5426;\">#938953</option>\r\n" +
                  "\t\t<option value=\"#494429\" style=\"background-color:#494429;color:#FFFFFF;\">#494429</option>\r\n" +
                  "\t\t<option value=\"#1D1B10\" style=\"background-color:#1D1B10;color:#FFFFFF;\">#1D1B10</option>\r\n" +
                  "\t\t<option value=\"#8DB3E2\" style=\"background-color:#8DB3E2;color:#3A6DAD;\">#8DB3E2</option>\r\n" +
                  "\t\t<option value=\"#548DD4\" style=\"background-color:#548DD4;color:#FFFFFF;\">#548DD4</option>\r\n" +
                  "\t\t<option value=\"#17365D\" style=\"background-color:#17365D;color:#FFFFFF;\">#17365D</option>\r\n" +
                  "\t\t<option value=\"#E5B9B7\" style=\"background-color:#E5B9B7;color:#BA817E;\">#E5B9B7</option>\r\n" +
                  "\t\t<option value=\"#D99694\" style=\"background-color:#D99694;color:#AC5C5A;\">#D99694</option>\r\n" +
                  "\t\t<option value=\"#953734\" style=\"background-color:#953734;color:#FFFFFF;\">#953734</option>\r\n" +
                  "\t\t<option value=\"#632423\" style=\"background-color:#632423;color:#FFFFFF;\">#632423</option>\r\n" +
                  "\t\t<option value=\"#C3D69B\" style=\"background-color:#C3D69B;color:#8BA05E;\">#C3D69B</option>\r\n" +
                  "\t\t<option value=\"#76923C\" style=\"background-color:#76923C;color:#FFFFFF;\">#76923C</option>\r\n" +
                  "\t\t<option value=\"#4F6128\" style=\"background-color:#4F6128;color:#FFFFFF;\">#4F6128</option>\r\n" +
                  "\t\t<option value=\"#FAC08F\" style=\"background-color:#FAC08F;color:#BD7C44;\">#FAC08F</option>\r\n" +
                  "\t\t<option value=\"#E36C09\" style=\"background-color:#E36C09;color:#FFFFFF;\">#E36C09</option>\r\n" +
                  "\t\t<option value=\"#974806\" style=\"background-color:#974806;color:#FFFFFF;\">#974806</option>\r\n" +
                  "\t\t<option value=\"#C00000\" style=\"background-color:#C00000;color:#FFFFFF;\">#C00000</option>\t\t\r\n" +
                  "        </select>\r\n      </td>\r\n      </tr>\r\n      <tr>\r\n      <td class=\"GaldanexEditTd\">\r\n        <label class=\"sLeft\"></label>\r\n" +
                  "        <textarea id=\"" + this.ClientID + "\" name=\"" + this.UniqueID + "\">"+HttpUtility.HtmlEncode(viewText)+"</textarea>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('Justifyleft');\"><img src=\"" + RootPath + "editimage/justifyleft.gif\" alt=\"左对齐\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('JustifyCenter');\"><img src=\"" + RootPath + "editimage/justifycenter.gif\" alt=\"居中对齐\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('JustifyRight');\"><img src=\"" + RootPath + "editimage/justifyright.gif\" alt=\"右中对齐\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQFormatText('Justifyfull');\"><img src=\"" + RootPath + "editimage/justifyfull.gif\" alt=\"两端对齐\" /></a>     \r\n" +
                  "        <label class=\"sCenter\"></label>\r\n        <a href=\"JavaScript:WQFormatText('insertunorderedlist');\"><img src=\"" + RootPath + "editimage/bullets.gif\" alt=\"项目符号列表\" /></a>     \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('insertorderedlist');\"><img src=\"" + RootPath + "editimage/numberedlist.gif\" alt=\"项目数字列表\" /></a>     \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('indent');\"><img src=\"" + RootPath + "editimage/indent.gif\" alt=\"左缩进\" /></a>     \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('outdent');\"><img src=\"" + RootPath + "editimage/outdent.gif\" alt=\"右缩进\" /></a>   \r\n" +
                  "        <label class=\"sCenter\"></label>\r\n        <a href=\"JavaScript:WQFormatText('cut');\"><img src=\"" + RootPath + "editimage/cut.gif\" alt=\"剪切\" /></a>     \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('copy');\"><img src=\"" + RootPath + "editimage/copy.gif\" alt=\"复制\" /></a>     \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('paste');\"><img src=\"" + RootPath + "editimage/paste.gif\" alt=\"粘贴\" /></a>\r\n" +
                  "        <label class=\"sCenter\"></label>         \r\n        <a href=\"JavaScript:WQFormatText('undo');\"><img src=\"" + RootPath + "editimage/undo.gif\" alt=\"取消\" /></a>             \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('redo');\"><img src=\"" + RootPath + "editimage/redo.gif\" alt=\"重做\" /></a> \r\n" +
                  "        <a href=\"JavaScript:WQEditPrint();\"><img src=\"" + RootPath + "editimage/print.gif\" alt=\"打印\" /></a>\r\n" +
                  "        <label class=\"sRight\"></label>\r\n        <label class=\"sLeft\"></label>\r\n        <a href=\"JavaScript:WQFormatText('createlink');\"><img src=\"" + RootPath + "editimage/createlink.gif\" alt=\"超级链接\" /></a>             \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('Unlink');\"><img src=\"" + RootPath + "editimage/unlink.gif\" alt=\"清除链接\" /></a>             \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('InsertHorizontalRule');\"><img src=\"" + RootPath + "editimage/insertrule.gif\" alt=\"插入水平线\" /></a>             \r\n" +
                  "        <a href=\"JavaScript:WQeditInsertTable();\"><img src=\"" + RootPath + "editimage/inserttable.gif\" alt=\"插入表格\" /></a>\r\n" +
                  "        <a href=\"JavaScript:WQeditInsertPast();\"><img src=\"" + RootPath + "editimage/part.gif\" alt=\"插入附件\" /></a>         \r\n" +
                  "        <a href=\"JavaScript:WQFormatText('RemoveFormat');\"><img src=\"" + RootPath + "editimage/removeformat.gif\" alt=\"清除格式\" /></a> \r\n" +
                  "        <label class=\"sRight\"></label>              \r\n      </td>\r\n      </tr>\r\n" +
                  "      <tr>\r\n      <td class=\"GaldanexContentTd\">\r\n          <iframe id=\"" + this.ClientID + "_WQfcontent\" frameborder=\"0\" src=\"\" marginheight=\"0\" marginwidth=\"0\" scrolling=\"auto\" onblur=\"WQeditboxBlur(this,'" + this.ClientID + "')\"></iframe>\r\n" +
                  "      </td>\r\n      </tr>\r\n      <tr>\r\n" +
                  "      <td class=\"GaldanexModelTd\">" +
                  "<label>" +
                  "<img src=\"" + RootPath + "editimage/mode_design.gif\" alt=\"设计模式\" />" +
                  "设计</label>" +
                  "<a href=\"JavaScript:WQmodeXHPost('code')\">" +
                  "<img src=\"" + RootPath + "editimage/mode_code.gif\" />代码</a></td>\r\n" +
                  "      </tr>\r\n    </table>\r\n" +
                  "<script language=\"JavaScript\">\r\nvar WQeditObj=false;\r\n" +
                  "var WQeditModel=\"design\";\r\nvar WQtempContent=false;\r\n" +
                  "WQeditObj=document.getElementById(\"" + this.ClientID + "_WQfcontent\");\r\n" +
                  "WQeditObj.contentWindow.document.designMode=\"On\";\r\n" +
                  "WQeditObj.contentWindow.document.open();\r\n" +
                  "WQeditObj.contentWindow.document.close();\r\n" +
                  "WQeditObj.contentWindow.document.contentEditable=\"true\";\r\n" +
                  "WQeditObj.contentWindow.document.body.innerHTML=document.getElementById(\"" + this.ClientID + "\").value;\r\n" +
                  "WQtempContent=WQeditObj.contentWindow.document.body.innerText;\r\n" +
                  "var WQtrList=document.getElementById(\"" + this.ClientID + "_WQEditTable\").getElementsByTagName(\"TR\");\r\n" +
                  "var _XHobj=WQtrList[3].getElementsByTagName(\"TD\")[0];\r\n" +
                  "var _WQInsertPast=false;\r\nvar _WQInsertTable=false;\r\n</script>";
            
            // Everything goes out in one write: styles, then script functions, then the table,
            // then the start-up script. Because these are joined in this order, the functions
            // exist before any toolbar link can call them.
            writer.Write(editorHtml);
        }

    }
}
