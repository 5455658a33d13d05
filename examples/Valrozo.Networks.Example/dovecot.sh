#!/bin/sh
# Throwaway dovecot for the example (the same setup as the tests): IMAP 10143/10993, POP3 10110/10995
# on 127.0.0.1, user alice with password secret and one message. Needs root (dovecot switches to
# the mail user). Usage: dovecot.sh start DIR | dovecot.sh stop DIR
set -e
D=${2:?usage: dovecot.sh start|stop DIR}
if [ "$1" = stop ]; then doveadm -c "$D/dovecot.conf" stop; rm -rf "$D"; exit 0; fi
mkdir -p "$D/run" "$D/state" "$D/home/alice/Maildir/new" "$D/home/alice/Maildir/cur" "$D/home/alice/Maildir/tmp"
openssl req -x509 -newkey rsa:2048 -nodes -keyout "$D/key.pem" -out "$D/cert.pem" -days 2 -subj /CN=localhost 2>/dev/null
echo "alice:{PLAIN}secret:65534:65534::$D/home/alice::" > "$D/users"
printf 'From: "Bob" <bob@example.org>\r\nTo: alice@example.org\r\nSubject: Hello\r\nDate: Mon, 1 Jan 2024 10:00:00 +0000\r\n\r\nHi Alice.\r\n' \
  > "$D/home/alice/Maildir/new/1704103200.M1P1.seed"
chown -R 65534:65534 "$D/home"
cat > "$D/dovecot.conf" <<CONF
base_dir = $D/run
state_dir = $D/state
log_path = $D/dovecot.log
protocols = imap pop3
listen = 127.0.0.1
ssl = yes
ssl_cert = <$D/cert.pem
ssl_key = <$D/key.pem
disable_plaintext_auth = no
auth_mechanisms = plain
first_valid_uid = 1
mail_location = maildir:~/Maildir
pop3_uidl_format = %08Xu%08Xv
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u $D/users
}
userdb {
  driver = passwd-file
  args = username_format=%u $D/users
}
service imap-login {
  inet_listener imap {
    port = 10143
  }
  inet_listener imaps {
    port = 10993
    ssl = yes
  }
}
service pop3-login {
  inet_listener pop3 {
    port = 10110
  }
  inet_listener pop3s {
    port = 10995
    ssl = yes
  }
}
CONF
dovecot -c "$D/dovecot.conf"
