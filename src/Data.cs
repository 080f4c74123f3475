/*
 * Fetches a remote XML catalog, turns groups of its elements into HTML lists, and shows them in
 * one of four WebBrowser controls passed in by the caller. load must run and succeed before
 * append, because append reads the document that load stores in xd. The HTML from append is then
 * passed to DealWith, which rewrites placeholder strings into paths under the image folder before
 * Initialization assigns the page. Msg and OpenUrl forward to Win32 MessageBox and ShellExecute,
 * using the window handle given at construction as the owner.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Xml;
namespace Data
{
    public class Data
    {
        [DllImport("user32.dll", EntryPoint = "MessageBox")]
        private static extern int MessageBox(int hwnd, string lpText, string lpCaption, int wType);
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        private static extern int ShellExecute(int hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, int nShowCmd);
        XmlDocument xd = null;
        private int Hwnd;
        WebBrowser TVlist = null;//电视节目
        WebBrowser NTlist = null;//网络电台
        WebBrowser LClist = null;//其它地区
        WebBrowser VVlist = null;//视频列表
        string Path = null;//图片文件夹路径
        XmlNodeList nodes = null;//存放具体的节点值
        /**
         * 构造方法
         **/
        public Data(WebBrowser tv, WebBrowser nt, WebBrowser lc, WebBrowser vv, string path,int hwnd)
        {
            Path = path;
            TVlist = tv;
            NTlist = nt;
            LClist = lc;
            VVlist = vv;
            Hwnd = hwnd;
        }
        /// <summary>
        /// 加载原始Xml数据文档
        /// </summary>
        public int load()
        {
            xd = new XmlDocument();
            // With no resolver, loading does not fetch external DTDs or entities named by the
            // catalog.
            xd.XmlResolver = null;
            try
            {
                xd.Load("http://catalog.example/D.xml");
            }
            catch
            {
                // Any fetch or parse failure returns -1, so callers can tell it apart from the 0
                // given for an outdated structure.
                return -1;
            }
            // Returns 1 only when the root's first attribute text is exactly "1.0".
            return xd.DocumentElement.Attributes[0].InnerText.Equals("1.0") ? 1 : 0;//是否为最新结构
        }
        /// <summary>
        /// 初始化绑定页面数据
        /// </summary>
        /// <param name="html">页面</param>
        /// <param name="type">绑定类型</param>
        private void Initialization(string html, int type)
        {
            // Types 1 to 4 select TV, network radio, other regions and video; any other value
            // leaves every control unchanged.
            switch (type)
            {
                case 1:
                    TVlist.DocumentText = html;
                    break;
                case 2:
                    NTlist.DocumentText = html;
                    break;
                case 3:
                    LClist.DocumentText = html;
                    break;
                case 4:
                    VVlist.DocumentText = html;
                    break;
            }
        }
        public void DealWith(string[] name,string[] Rname,int len,string html,int type)
        {
            // name and Rname must each hold at least len entries; with Path "C:\img\" and Rname[0]
            // "tv.png", each occurrence of name[0] becomes "C:\img\tv.png".
            for (int a = 0; a < len; a++)
            {
                html = html.Replace(name[a],Path + Rname[a]);
            }
            Initialization(html, type);
        }
        /**
         * 获取XML文档数据处理
         **/
        public string append(string node)
        {
            nodes = xd.DocumentElement.GetElementsByTagName(node);
            // No matching elements yields an error message div rather than an empty string.
            if (nodes.Count < 1) return "<div style=\"text-indent:1.5em;\">节点错误!!</div>";
            StringBuilder sb = new StringBuilder();
            for (int a = 0; a < nodes.Count; a++)
            {
                sb.Append("<div><img /><h5>" + WebUtility.HtmlEncode(nodes[a].Attributes[0].InnerText) + "</h5><ul>");
                for (int i = 0; i < nodes[a].ChildNodes.Count; i++)
                {
                    // Each child's second attribute becomes the item's Url and its first attribute
                    // becomes the visible text, both HTML-encoded.
                    sb.Append("<li Url=\"" + WebUtility.HtmlEncode(nodes[a].ChildNodes[i].Attributes[1].InnerText) + "\" >" + WebUtility.HtmlEncode(nodes[a].ChildNodes[i].Attributes[0].InnerText) + "</li>");
                    // Pauses about a millisecond per item, so build time grows with the item
                    // count.
                    Thread.Sleep(1);//线程停止执行一个单位/ms
                }
                sb.Append("</ul></div>");
            }
            return sb.ToString();
        }
        public void Msg(string msg, string tit, int type)
        {
            // type goes through unchanged as the MessageBox style flags, and the result is
            // discarded.
            MessageBox(Hwnd, msg, tit, type);
        }
        /// <param name="type">操作类型</param>
        /// <param name="url">路径</param>
        /// <param name="cs">参数</param>
        /// <param name="Dir">工作目录</param>
        /// <param name="status">运行方式</param>
        public void OpenUrl(string type, string url, string cs, string Dir, int status)
        {
            // type is the shell verb and status the show command; the return code is ignored.
            ShellExecute(Hwnd, type, url, cs, Dir, status);
        }
    }
}
