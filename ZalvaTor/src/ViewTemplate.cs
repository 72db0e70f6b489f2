/*
 * Describes a viewer layout either as a grid of rows and columns or as an explicit list of custom
 * items, and converts a stored user view template into that form. Splits gives the cell count from
 * whichever source is set. ThreadQueueWorks runs a background loop that keeps calling the owner
 * group's DoQueueWork until it is asked to stop.
 */
using System;
using System.Collections.Generic;
using DorreBex;

namespace ZalvaTor
{
    public class ViewTemplate
    {
        public string Text { get; set; } //name of the view template
        public int Splits
        {
            get {
                 // With a custom list, the count is the list length even when that list is empty;
                 // otherwise 3 rows by 4 columns gives 12.
                 if(m_listCustomView == null)
                     return this.Rows * this.Columns;
                 else
                     return m_listCustomView.Count;
            }
        }

        public int Columns { get; set; } //numbers of columns in viewer group
        public int Rows { get; set; } //numbers of rows in viewer group
        public object Tag { get; set; }

        private CustomViewItemList m_listCustomView;
        public CustomViewItemList CustomViewItemList { get { return m_listCustomView; } set { m_listCustomView = value; } }

        public ViewTemplate(int cols = 2, int rows = 2, string text = "",CustomViewItemList list = null)
        {
            this.Columns = cols;
            this.Rows = rows;
            this.Text = text;
            m_listCustomView = list;
        }

        /// <summary>
        /// A view counts as custom whenever a list is assigned, and an empty list still counts.
        /// </summary>
        public bool IsCustomView() {
            if (m_listCustomView == null)
                return false;
            else
                return true;
        }

        public static ViewTemplate ConvertViewTemplate(DorreBex.ConfUserViewTemplate.ST_USERVIEWTEMPLATE stUserViewTemplate)
        {
            ViewTemplate viewTemplate = new ViewTemplate();
            viewTemplate.Columns = stUserViewTemplate.columns;
            viewTemplate.Rows = stUserViewTemplate.rows;
            // A null items array leaves the list null, so the result is a plain grid, and Text
            // keeps its empty default.
            if (stUserViewTemplate.items != null)
            {
                viewTemplate.CustomViewItemList = new CustomViewItemList();
                for (int x = 0; x < stUserViewTemplate.items.Length; x++)
                {
                    viewTemplate.CustomViewItemList.Add(stUserViewTemplate.items[x]);
                }
            }
         
            return viewTemplate;
        }
    }


    public class CustomViewItemList : List<ConfUserViewTemplate.ST_EXTRAITEM>
    {

    }

    internal class ThreadQueueWorks
    {
        private ViewerGroup m_Owner;
        /// <summary>
        /// The field is volatile so the worker thread sees the flag that RequestStopWork sets from
        /// another thread.
        /// </summary>
        private volatile bool m_bStopWork = false;

        public ThreadQueueWorks(ViewerGroup owner)
        {
            this.m_Owner = owner;
        }

        public void RequestStopWork()
        {
            m_bStopWork = true;
        }

        // This method will be called when the thread is started.
        public void DoWork()
        {
            try
            {
                // The flag is checked once per pass, so a stop only takes effect after the current
                // DoQueueWork call and up to 100 ms of sleep.
                while (!m_bStopWork)
                {
                    m_Owner.DoQueueWork();
                    System.Threading.Thread.Sleep(100);
                }

            }
            catch (System.Threading.ThreadInterruptedException e)
            {
                System.Console.WriteLine(e.Message);
            }

            System.Console.WriteLine("Terminated Thread *******************************  ");
        }

    }
}
