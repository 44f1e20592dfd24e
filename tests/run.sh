#!/bin/bash
# Serves a copy of the site with its own lists file and drives its pages as a browser does.
cd "$(dirname "$0")/.." && make -s || exit 1
d=$(mktemp -d) lists=$d/app/App_Data/lists.txt
cp -r src/SP/weltenia $d/app && mkdir -p $d/app/App_Data && cp stubs/lists.txt $lists
sed 's/8080/8081/; s/9000/9001/' stubs/nginx.conf >$d/nginx.conf
fastcgi-mono-server4 /applications=/:$d/app /socket=tcp:127.0.0.1:9001 >$d/log 2>&1 & mono=$!
nginx -c $d/nginx.conf -g "pid $d/pid;" 2>>$d/log
url=http://127.0.0.1:8081/Layouts/weltenia/settings/MoreSettings.aspx id=00000000-0000-0000-0000-00000000000
get() { p=$(curl -s --retry 20 "$url?List=$id$1"); }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p" <<<"$p"; }
save() {
    get $1
    p=$(curl -si "$url?List=$id$1" -d BtnSave=Save "${@:2}" \
        --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)")
}
has() { grep -qz "$1" <<<"$p" && grep -q "$id$2" $lists; }
check() { if [ $? = 0 ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL: $1"; fi; }

get 1; has 'EnableListNo" checked.*value="Tasks" name="txtListURL" disabled' '1 False'; check "visible list"
get 3; has 'EnableListYes" checked.*value="Archive" name="txtListURL" id' '3 True'; check "hidden list"
save 1 -d Hide=EnableListYes; has $'Location: /\r' '1 True Tasks'; check "hiding"
p=$(curl -s ${url%/*}/hdnlsts.aspx); links=$(grep -o 'MoreSettings.aspx?List=.*</a>' <<<"$p")
[ "$links" = "$(awk '$2 == "True" { print "MoreSettings.aspx?List=" $1 "\">" $3 "</a>" }' $lists)" ] && [[ $links == *Tasks* ]]
check "hidden lists"
save 3 -d Hide=EnableListNo -d txtListURL=Old; has $'Location: /Lists/Old\r' '3 False Old'; check "renaming"
save 1 -d Hide=EnableListYes -d txtListURL=Documents; has 'the URL name Documents.' '1 True Tasks'; check "name taken"
curl -s $url | grep -q InvalidQueryString; check "no List"

kill $mono $(cat $d/pid)
echo "$((pass)) passed, $((fail)) failed"
[ $((fail)) = 0 ]
