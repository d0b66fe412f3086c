/*
 * Pairs an integer System.Drawing point with a DateTime, both as public fields.
 */
using System;
using System.Drawing;

namespace Library
{
    public class  Trakpoint
    {
        public System.Drawing.Point pt;
        public DateTime datetime;
    }
}
