/*
 * Builds a window of four tabs, each holding a browser, passes those browsers to a Data object and
 * fills them once the form loads. The result of Data.load decides whether filling goes ahead: -1
 * and 0 each show a message and stop, and any other value lets Fill send each node's styled markup
 * from append to DealWith. Clicking an LI element in any tab passes its Url attribute to OpenUrl.
 */
using System;
using System.Windows.Forms;
namespace Data
{
    public class MainForm : Form
    {
        /// <summary>
        /// nodes and titles pair up by index, so tab i is titled titles[i] and filled from
        /// nodes[i].
        /// </summary>
        string[] nodes = { "TV", "NT", "LC", "VV" };//节点名称
        string[] titles = { "电视节目", "网络电台", "其它地区", "视频列表" };
        string style = "<style>h5{background:url(ICON) no-repeat;padding-left:20px}</style>";//样式模板
        Data data;
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
        public MainForm()
        {
            TabControl tabs = new TabControl();
            tabs.Dock = DockStyle.Fill;
            WebBrowser[] lists = new WebBrowser[nodes.Length];
            for (int i = 0; i < nodes.Length; i++)
            {
                WebBrowser list = lists[i] = new WebBrowser();
                list.Dock = DockStyle.Fill;
                // Click is hooked on each loaded document; the element under the pointer is found
                // from the click position, and only LI elements react.
                list.DocumentCompleted += (s, e) => list.Document.Click += (o, ev) =>
                {
                    HtmlElement li = list.Document.GetElementFromPoint(ev.ClientMousePosition);
                    if (li != null && li.TagName == "LI")
                    {
                        data.OpenUrl("open", li.GetAttribute("Url"), "", "", 1);
                    }
                };
                tabs.TabPages.Add(new TabPage(titles[i]));
                tabs.TabPages[i].Controls.Add(list);
            }
            Controls.Add(tabs);
            // Reading Handle creates the form's window handle here if it does not exist yet.
            data = new Data(lists[0], lists[1], lists[2], lists[3], new Uri(Application.StartupPath + "/images/").AbsoluteUri, Handle.ToInt32());
            Load += Fill;
        }
        //加载目录并填充四个列表
        void Fill(object sender, EventArgs e)
        {
            switch (data.load())
            {
                case -1:
                    data.Msg("网络连接失败", "提示", 0);
                    return;
                case 0:
                    data.Msg("目录结构版本不符", "提示", 0);
                    return;
            }
            for (int i = 0; i < nodes.Length; i++)
            {
                // For TV, the ICON placeholder in the style template is paired with TV.png; i + 1
                // runs from 1 to 4.
                data.DealWith(new[] { "ICON" }, new[] { nodes[i] + ".png" }, 1, style + data.append(nodes[i]), i + 1);
            }
        }
    }
}
