/*
 * Swaps two items of a list in place; i equal to j leaves it unchanged.
 */
using System.Collections.Generic;

namespace zenrilor.dodatki.gt
{
    public static class Funkcje
    {
        public static void Swap<T>(IList<T> lista, int i, int j)
        {
            T t = lista[i];
            lista[i] = lista[j];
            lista[j] = t;
        }
    }
}
