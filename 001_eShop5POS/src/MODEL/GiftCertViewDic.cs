/*
 * Wraps a dictionary of gift-certificate view models keyed by gift number, used as a working set
 * that entries are added to, read by position and drained. The string indexer creates a model on
 * first access, so reading an unknown number also adds it. The int indexer, Peek and Pop read in
 * dictionary enumeration order through ElementAt. Dict can be replaced from outside, and the
 * indexers swap a null dictionary for an empty one.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace eShop5POS.MODEL
{
    /// <summary>
    /// 用于批量修改券添加、列表页进行修改、保存的使用
    /// </summary>
    public class GiftCertViewDic
    {
        private Dictionary<string, GiftCertViewModel> _giftDic = new Dictionary<string, GiftCertViewModel>();
        public Dictionary<string, GiftCertViewModel> Dict { get { return _giftDic; } set { _giftDic = value; } }

        public int Count { get { return _giftDic.Count; } }

        /// <summary>
        /// Get-or-create lookup. For "A01" not yet present, a model with gift_no "A01" is stored
        /// and returned, and Count rises by one. A stored null value is replaced in the same way.
        /// </summary>
        public GiftCertViewModel this[string gift_no]
        {
            get
            {
                // Null is rejected because dictionary keys cannot be null. Empty strings are
                // rejected too, so no blank-numbered entry is ever created.
                if (string.IsNullOrEmpty(gift_no))
                {
                    throw new ArgumentNullException("gift_no");
                }

                if (_giftDic == null)
                {
                    _giftDic = new Dictionary<string, GiftCertViewModel>();
                }

                if (!_giftDic.ContainsKey(gift_no))
                {
                    _giftDic.Add(gift_no, new GiftCertViewModel { gift_no = gift_no });
                }

                if (_giftDic[gift_no] == null)
                {
                    _giftDic[gift_no] = new GiftCertViewModel { gift_no = gift_no };
                }


                return _giftDic[gift_no];
            }
        }

        public GiftCertViewModel this[int index]
        {
            get
            {
                // A negative index throws ArgumentNullException; an index at or past Count throws
                // ArgumentOutOfRangeException further down.
                if (index < 0)
                {
                    throw new ArgumentNullException("index");
                }
                if (_giftDic == null)
                {
                    _giftDic = new Dictionary<string, GiftCertViewModel>();
                }
                if (_giftDic.Count <= index)
                {
                    throw new ArgumentOutOfRangeException("index");
                }

                // ElementAt walks the dictionary from the start on every call, and Dictionary
                // enumeration order is unspecified, so positions are not guaranteed to follow
                // insertion order after removals.
                return _giftDic.ElementAt(index).Value;
            }
        }

        /// <summary>
        /// Returns the first entry in enumeration order without removing it; a null or empty
        /// dictionary throws ArgumentOutOfRangeException.
        /// </summary>
        public GiftCertViewModel Peek()
        {
            if (_giftDic == null || _giftDic.Count == 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            return _giftDic.ElementAt(0).Value;
        }
        /// <summary>
        /// Removes and returns the first entry, so repeated calls drain the set one entry at a time
        /// until it is empty and Pop throws.
        /// </summary>
        public GiftCertViewModel Pop()
        {
            if (_giftDic == null || _giftDic.Count == 0)
            {
                throw new ArgumentOutOfRangeException("index");
            }
            var newgift = _giftDic.ElementAt(0);
            _giftDic.Remove(newgift.Key);
            return newgift.Value;

        }
        /// <summary>
        /// Returns how many entries were discarded; for example, 3 after holding three gift
        /// numbers, and 0 when already empty.
        /// </summary>
        public int Clear()
        {
            var Count = _giftDic.Count;
            _giftDic.Clear();
            return Count;
        }
    }
}
