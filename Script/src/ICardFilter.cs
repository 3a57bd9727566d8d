/*
 * Filter contract on a list of int card IDs passed by ref, so an implementation may change or
 * replace the list.
 */
using System.Collections.Generic;

public interface ICardFilter
{
    void RunFilter(ref List<int> kCardList);
}
