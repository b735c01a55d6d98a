/*
 * One decoded frame: its whitespace-trimmed header name and its UTF-8 JSON body.
 */
using System;

namespace Platforms.MomoClient
{
    class MoMoMessage
    {
        public string Type;
        public string Data;
    }
}
