/*
 * Checks one sample end to end: a skipped generator group, font and color tables, bold toggling, a
 * nested formatted group, an escaped brace, a hex escape and a paragraph break.
 */
#:package xunit.v3@3.2.2
#:project ../src/RtfToHtml.csproj
using RtfToHtml;
using Xunit;

public class ConverterTests
{
    [Fact]
    public void ConvertsDocument() => Assert.Equal(
        "<span style=\"color:#FF0000;font-weight:bold;\">a&amp;{é</span><span style=\"color:#FF0000;font-style:italic;text-decoration:underline line-through;\">b</span><br /><span style=\"color:#FF0000;\">c</span>",
        new RtfToHtmlConverter().Convert(@"{\rtf1{\*\generator g;}{\fonttbl{\f0 Arial;}}{\colortbl;\red255\green0\blue0;}\cf1\b a&\{\'e9\b0{\i\ul\strike b}\par c}"));
}
