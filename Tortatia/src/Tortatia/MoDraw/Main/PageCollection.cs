/*
 * Holds the list of pages to print and a cursor, Page, that printing moves from the first page to
 * the last. SelectPrintPages shows a selection form and, on OK, rebuilds the list from every
 * checked tree node tagged with a page. It walks the tree depth-first, so a node comes before its
 * children.
 */
namespace Tortatia.MoDraw.Main;

using Utils.Core;

public class PageCollection
{
    public GenericPage Page;
    public GenericCollection<GenericPage> Pages;

    public PageCollection()
    {
        Pages = new GenericCollection<GenericPage>();
    }

    public int CurrentPageIndex()
    {
        return Pages.IndexOf(Page);
    }

    public void GoFirstPage()
    {
        Page = Pages.First;
    }

    public void GoNextPage()
    {
        Page = Pages.GetNext(Page);
    }

    public bool IsLastPage()
    {
        return Pages.IsLast(Page);
    }

    public bool SelectPrintPages()
    {
        var form = new SelectPagesForm();
        form.Initialize();
        // Cancelling returns false and keeps the previous page list unchanged.
        if (form.ShowDialog() != System.Windows.Forms.DialogResult.OK) return false;
        Pages.Clear();
        AddPages(form.tvViews.Nodes);
        return true;
    }

    private void AddPages(System.Windows.Forms.TreeNodeCollection nodes)
    {
        foreach(System.Windows.Forms.TreeNode node in nodes)
            AddPages(node);
    }

    private void AddPages(System.Windows.Forms.TreeNode node)
    {
        if(node.Tag is GenericPage page && node.Checked)
            Pages.Add(page);
        AddPages(node.Nodes);
    }
}
