/*
 * Reads an n-by-n grid of digits from standard input and prints it back with X in place of each
 * interior cell strictly larger than its four orthogonal neighbours.
 */
using System;

class Solution
{

    static void Main(string[] args)
    {
        int n = Convert.ToInt32(Console.ReadLine());

        string[] a = new string[n];
        for (int a_i = 0; a_i < n; a_i++)
        {
            a[a_i] = Console.ReadLine();
        }
        System.Collections.Generic.List<int> list = new System.Collections.Generic.List<int>();
        for (int i = 0; i < n; ++i)
        {
            for (int j = 0; j < n; ++j)
            {
                // Only the first n characters of each line are read, one digit each; a shorter
                // line or a non-digit throws. Index i*n+j is row i, column j.
                list.Add(int.Parse(a[i].Substring(j, 1)));
            }
        }
        int index = 0;
        System.Collections.Generic.List<int> listpick = new System.Collections.Generic.List<int>(); 
        for (int i = 0; i < n; ++i)
        {
            for (int j = 0; j < n; ++j)
            {
                // index / n is the row and index % n the column, so border cells are never marked;
                // with n of 2 or less the grid prints unchanged.
                if (((index / n) > 0) && ((index / n) < (n - 1)) && ((index % n) > 0) && ((index % n) < ( n - 1)))
                {
                    //数字在范围内才做比较
                    if (!listpick.Contains(index - n) && !listpick.Contains(index - 1) && list[index - n] < list[index] &&
                        list[index - 1] < list[index] && list[index + 1] < list[index] && list[index + n] < list[index])
                    {
                        listpick.Add(index);
                    }
                }
                index++;
            }
        }
        index = 0;
        for(int i = 0; i < n; ++i)
        {
            for(int j = 0; j < n; ++j)
            {
                if (listpick.Contains(index))
                {
                    Console.Write("X");
                }
                else
                {
                    Console.Write(list[index].ToString());
                }
                index++;
            }
            Console.WriteLine();
        }
    }
}
