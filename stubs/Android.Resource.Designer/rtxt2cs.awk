# Stand-in for the Android build's designer generator: turns aapt's R.txt ("int <type> <name> <value>") into
# _Microsoft.Android.Resource.Designer.ResourceConstant (one nested class per type, named as the Android
# build names them) and Resource, which libraries' Resource classes derive from.
BEGIN {
  split("anim:Animation array:Array attr:Attribute bool:Boolean color:Color dimen:Dimension drawable:Drawable font:Font id:Id integer:Integer layout:Layout menu:Menu mipmap:Mipmap plurals:Plurals raw:Raw string:String style:Style xml:Xml", pairs, " ")
  for (i in pairs) { split(pairs[i], kv, ":"); names[kv[1]] = kv[2] }
}
# names.txt (the resource files as "type/Name.ext"): aapt saw them lower-cased; the designer keeps their own names.
FNR == NR { split($0, f, "/"); sub(/-.*/, "", f[1]); sub(/\.[^.]*$/, "", f[2]); own[f[1] SUBSEP tolower(f[2])] = f[2]; next }
($2 SUBSEP $3) in own { $3 = own[$2 SUBSEP $3] }
$1 == "int" && ($2 in names) { lines[$2] = lines[$2] "\t\t\tpublic const int " $3 " = " $4 ";\n" }
END {
  print "// Generated from aapt's R.txt by rtxt2cs.awk.\nnamespace _Microsoft.Android.Resource.Designer\n{\n\tpublic partial class ResourceConstant\n\t{"
  for (t in lines) printf "\t\tpublic partial class %s\n\t\t{\n%s\t\t}\n", names[t], lines[t]
  print "\t}\n\n\tpublic partial class Resource : ResourceConstant\n\t{\n\t}\n}"
}
