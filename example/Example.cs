/*
 * Reads the RTF file named by the first argument and prints the converted markup.
 */
#:project ../src/RtfToHtml.csproj
Console.Write(new RtfToHtml.RtfToHtmlConverter().Convert(File.ReadAllText(args[0])));
