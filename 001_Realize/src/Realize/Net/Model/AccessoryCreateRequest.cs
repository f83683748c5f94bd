/*
 * Holds an optional accessory id for a create request and renders it as indented, multi-line text
 * for display or logging.
 */
using System;
using System.Text;

namespace Realize.Net.Model
{
[System.Serializable]
public class AccessoryCreateRequest : RequestModel {
        public int? MAccessoryId;

        public AccessoryCreateRequest() { }

        override public string ToString()
        {
            var sb = new StringBuilder();
            sb.Append("class AccessoryCreateRequest {\n");
            // When MAccessoryId is null, nothing follows the label, so the line reads "
            // MAccessoryId: ".
            sb.Append("  MAccessoryId: ").Append(MAccessoryId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
}}
