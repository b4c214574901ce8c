#!/bin/bash
# Stand-in for Gmail's IMAP server: starts Dovecot on 127.0.0.1:port (default 10143). Usage: start.sh [port]
port=${1:-10143}
dir=/tmp/olm-imap/$port
up() { (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; }
up && exit 0
mkdir -p "$dir/mail"
chown nobody "$dir" "$dir/mail"
echo 'test@example.com:secret' > "$dir/users"
chmod 644 "$dir/users"
sed -e "s|@DIR@|$dir|g" -e "s|@PORT@|$port|g" -e "s|@GROUP@|$(id -gn nobody)|g" \
  "$(dirname "$0")/dovecot.conf" > "$dir/dovecot.conf"
/usr/sbin/dovecot -c "$dir/dovecot.conf" || exit 1
for i in $(seq 100); do
  up && exit 0
  sleep 0.1
done
echo "IMAP server did not start on port $port; see $dir/dovecot.log" >&2
exit 1
