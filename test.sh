#!/usr/bin/env bash
# Checks each job of the page as start.sh serves it, on a database of its own (run/test, apart from start.sh's run/);
# rows are put in with SQL here.
cd "$(dirname "$0")"
export RUN=run/test
trap 'bash start.sh stop' EXIT
url=$(bash start.sh) || exit 1
pass=0 fail=0
sql() { mariadb -S $RUN/db.sock pos -N -e "$1"; }
seed() { sql "delete from materialdocumenttypeselectsettinggroup; delete from materialdocumenttypeselectsetting;
  delete from materialdocumenttypeselectsettingshop; delete from documenttype; insert into documenttype values (1,2,1,'Receive');
  insert into materialdocumenttypeselectsettinggroup select seq, concat('G', lpad(seq, 2, '0')) from seq_1_to_$1;
  insert into materialdocumenttypeselectsetting select seq, 1 from seq_1_to_$1;
  insert into materialdocumenttypeselectsettingshop select seq from seq_1_to_$1;"; }
get() { curl -s -c $RUN/jar -b $RUN/jar "$url$1" >$RUN/page; }
field() { grep -o "name=\"$1\" id=\"$1\" value=\"[^\"]*" $RUN/page | cut -d'"' -f6; }
post() { curl -s -D $RUN/head -c $RUN/jar -b $RUN/jar "$url" --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE)" \
  --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION)" "$@" >$RUN/page; }
check() { if eval "$2"; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAILED: $1"; fi; }

seed 2; get
check "list shows group - document type under the Thai labels" 'grep -q "G01 - Receive" $RUN/page && grep -q "ชื่อรายการ" $RUN/page'
sql "delete from materialdocumenttypeselectsettinggroup"; get
check "empty list shows the Thai empty-data text" 'grep -q "ไม่พบข้อมูลที่ทำการค้นหา" $RUN/page'

seed 2; get "?DeleteID=1"
check "delete takes the group off the list and out of the three tables" '! grep -q "G01 -" $RUN/page && grep -q "G02 -" $RUN/page && [ "$(sql "select count(*) from
  (select SettingGroupID from materialdocumenttypeselectsettinggroup union all select SettingGroupID from materialdocumenttypeselectsetting
  union all select SettingGroupID from materialdocumenttypeselectsettingshop) t where SettingGroupID = 1")" = 0 ]'

sql "rename table materialdocumenttypeselectsettingshop to refused"; get "?DeleteID=2"
sql "rename table refused to materialdocumenttypeselectsettingshop"
check "a refused delete shows the Thai failure alert" 'grep -q "alert('"'"'ไม่สามารถทำรายการได้" $RUN/page'

seed 3; get; post --data-urlencode "bntAdd=x"
check "Add redirects to the detail page with the next ID" 'grep -q "^Location: .*MaterialByShopDetail.aspx?Add=4" $RUN/head'

seed 12; get; post -d "__EVENTTARGET=GridMaterial" --data-urlencode "__EVENTARGUMENT=Page\$2"
check "page 2 shows the rest of the groups" 'grep -q "G11 - Receive" $RUN/page && ! grep -q "G01 -" $RUN/page'

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
