#!/usr/bin/env bash
# Starts or stops the IMAP stand-in (Debian's dovecot-imapd, see dovecot.conf) with its
# config, mail and state under DIR; MESSAGES, when given, is the most the account holds.
# usage: imap-server.sh start DIR PORT USER PASSWORD [MESSAGES] | imap-server.sh stop DIR
set -e
dir=$(mkdir -p "$2" && cd "$2" && pwd)
case "$1" in
  start)
    mkdir -p "$dir/run" "$dir/state" "$dir/mail"
    # dovecot keeps no mail as root: there the mail belongs to its own "dovecot" user.
    owner=$(id -un)
    [ "$(id -u)" != 0 ] || { owner=dovecot; chown "$owner" "$dir/mail"; }
    sed -e "s|@DIR@|$dir|g" -e "s|@PORT@|$3|g" -e "s|@UID@|$(id -u "$owner")|g" -e "s|@GID@|$(id -g "$owner")|g" -e "s|@QUOTA@|${6:-0}|g" \
      "$(dirname "$0")/dovecot.conf" > "$dir/dovecot.conf"
    printf '%s:{PLAIN}%s\n' "$4" "$5" > "$dir/users"
    dovecot -c "$dir/dovecot.conf"
    for i in $(seq 50); do
      (exec 3<>"/dev/tcp/127.0.0.1/$3") 2>/dev/null && exit 0
      sleep 0.1
    done
    echo "dovecot did not start; see $dir/dovecot.log" >&2
    exit 1;;
  stop)
    dovecot -c "$dir/dovecot.conf" stop;;
  *)
    echo "usage: $0 start DIR PORT USER PASSWORD [MESSAGES] | $0 stop DIR" >&2
    exit 2;;
esac
