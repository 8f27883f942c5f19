//  This class is an implementation of the 'IComparer' interface.
using System;
using System.Collections;
using System.Text.RegularExpressions;
using System.Windows.Forms;

/// <summary>
/// This class is an implementation of the 'IComparer' interface.
/// </summary>
public class ListViewColumnSorter : IComparer
{
   /// <summary>
   /// Specifies the column to be sorted
   /// </summary>
   private int ColumnToSort;
   /// <summary>
   /// Specifies the order in which to sort (i.e. 'Ascending').
   /// </summary>
   private SortOrder OrderOfSort;
   /// <summary>
   /// Case insensitive comparer object
   /// </summary>
   private CaseInsensitiveComparer ObjectCompare;
   /// <summary>
   /// Not anchored, so any text that contains digit-dot-digit-dot-digit somewhere matches, and so
   /// does text with just two dots, since \d* also matches nothing.
   /// </summary>
   private Regex GaldevexVersionPattern = new Regex(@"\d*\.\d*\.\d*");

   /// <summary>
   /// Class constructor.  Initializes various elements
   /// </summary>
   public ListViewColumnSorter()
   {
      // Initialize the column to '0'
      ColumnToSort = 0;

      // Initialize the sort order to 'none'
      OrderOfSort = SortOrder.None;

      // Initialize the CaseInsensitiveComparer object
      ObjectCompare = new CaseInsensitiveComparer();
   }

   /// <summary>
   /// This method is inherited from the IComparer interface.  It compares the two objects passed using a case insensitive comparison.
   /// </summary>
   /// <param name="x">First object to be compared</param>
   /// <param name="y">Second object to be compared</param>
   /// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
   public int Compare(object x, object y)
   {
      int compareResult;
      ListViewItem listviewX, listviewY;

      // Cast the objects to be compared to ListViewItem objects
      listviewX = (ListViewItem)x;
      listviewY = (ListViewItem)y;

      // Rows with only one subitem sort before rows with more, and this ignores the sort order.
      // Two single-subitem rows are only compared when sorting column 0; otherwise they are equal.
      if(listviewX.SubItems.Count ==1)
      {
         if(listviewY.SubItems.Count==1 && 0 == ColumnToSort)
         {
            if (GaldevexVersionPattern.IsMatch(listviewX.SubItems[ColumnToSort].Text) && GaldevexVersionPattern.IsMatch(listviewY.SubItems[ColumnToSort].Text))
            { //GaldevexVersion
               Version galdevexNumberA = null;
               Version galdevexNumberB = null;

               // The versions compare segment by segment, so "1.2.10" sorts before "1.10.2". If
               // either side is no version of two to four numbers, the comparison falls back to
               // case-insensitive text.
               if(Version.TryParse(listviewX.SubItems[ColumnToSort].Text, out galdevexNumberA) 
                  && Version.TryParse(listviewY.SubItems[ColumnToSort].Text, out galdevexNumberB))
               {
                  if(galdevexNumberA == galdevexNumberB)
                  {
                     compareResult = 0;
                  }
                  else if (galdevexNumberA < galdevexNumberB)
                  {
                     compareResult = -1;
                  }
                  else
                  {
                     compareResult = 1;
                  }
               }
               else
               {
                  compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
               }
               
            }
            else
            {
               compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
            }

            // Unlike the general path, SortOrder.None is not turned into 0 here.
            if (OrderOfSort == SortOrder.Descending)
               compareResult = -compareResult;

            return compareResult;
         }

         return listviewY.SubItems.Count == 1 ? 0 : -1;
      }
      else if(listviewY.SubItems.Count == 1)
      {
         return 1;
      }

      // Both rows must have a subitem at ColumnToSort, or the indexer throws.
      if (GaldevexVersionPattern.IsMatch(listviewX.SubItems[ColumnToSort].Text) && GaldevexVersionPattern.IsMatch(listviewY.SubItems[ColumnToSort].Text))
      { //GaldevexVersionNumber
         Version galdevexNumberA = null;
         Version galdevexNumberB = null;

         if (Version.TryParse(listviewX.SubItems[ColumnToSort].Text, out galdevexNumberA)
            && Version.TryParse(listviewY.SubItems[ColumnToSort].Text, out galdevexNumberB))
         {
            if (galdevexNumberA == galdevexNumberB)
            {
               compareResult = 0;
            }
            else if (galdevexNumberA < galdevexNumberB)
            {
               compareResult = -1;
            }
            else
            {
               compareResult = 1;
            }
         }
         else
         {
            compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
         }

      }
      else
      {
         compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
      }

      // Calculate correct return value based on object comparison
      if (OrderOfSort == SortOrder.Ascending)
      {
         // Ascending sort is selected, return typical result of compare operation
         return compareResult;
      }
      else if (OrderOfSort == SortOrder.Descending)
      {
         // Descending sort is selected, return negative result of compare operation
         return (-compareResult);
      }
      else
      {
         // Return '0' to indicate they are equal
         return 0;
      }
   }

   /// <summary>
   /// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
   /// </summary>
   public int SortColumn
   {
      set
      {
         ColumnToSort = value;
      }
      get
      {
         return ColumnToSort;
      }
   }

   /// <summary>
   /// Gets or sets the order of sorting to apply (for example, 'Ascending' or 'Descending').
   /// </summary>
   public SortOrder Order
   {
      set
      {
         OrderOfSort = value;
      }
      get
      {
         return OrderOfSort;
      }
   }

}
