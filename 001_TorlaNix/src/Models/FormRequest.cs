/*
 * Holds a single integer Index value.
 */
using System;

namespace TorlaNix.Models
{
    public class FormRequest
    {
        private int _index;
        public int Index { get => _index; set => _index = value; }
    }
}
